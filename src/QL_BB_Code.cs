/// <summary>
/// Declares a handler signature taking a sender with PaintArgs, plus a two-integer value pair.
/// </summary>
internal delegate void SenderArgsHandler(object sender, PaintArgs args);

internal struct IntPair
{
    public int First;
    public int Second;
}
