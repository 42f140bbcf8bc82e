internal sealed partial class RecordLoader
{
}
