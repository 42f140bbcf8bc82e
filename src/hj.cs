using System.Windows.Forms;

/// <summary>
/// The status label of LoginForm (lblStatus). Its designer code sets three more values through
/// ofu, ofw and ofv; what they drew is not in the code, so they are kept and the label shows
/// its text like any Label.
/// </summary>
internal sealed class hj : Label
{
	private int first;
	private int second;
	private float size;

	internal void ofu(int value) => first = value;

	internal void ofw(int value) => second = value;

	internal void ofv(float value) => size = value;
}
