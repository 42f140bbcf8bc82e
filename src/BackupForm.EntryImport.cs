using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class BackupForm : Form
{
    /// <summary>
    /// Returns true only when every step finishes without an exception; any failure shows the error
    /// text and returns false, leaving statements already run in place.
    /// </summary>
    internal bool TryRunBackup(ref RecordLoader target, ref RecordLoader source)
    {
        Bitmap bitmap = null;
        string text = "";
        Hashtable sHash = HashtableFactory.qer();
        string optLoc = "";
        ArrayList sArr = null;
        int page = 1;

        try
        {
            // Reads lengths from the target only on the first run after a cancelled export, when
            // lng is still zero; otherwise lng keeps its earlier value.
            if (exportCancelled && lng == 0)
            {
                target.ReadLengths(ref lng, ref reportCount);
            }

            // Advances lng until tuu reports the value ohf(0) against ohf(92), aligning the
            // counter before any row uses it.
            while (LimitChecker.tuu(lng, ConstantProvider.ohf(92)) != ConstantProvider.ohf(0))
            {
                lng = checked(lng + 1);
            }

            if (source.LoadEntries(StringTable.GetString(486883), page, ref bitmap, ref sArr, ref optLoc))
            {
                for (int num = 0; num < ListCounter.qdr(sArr); num = checked(num + 1))
                {
                    // lng is incremented before the row's statements, so every field update from
                    // one row shares the same lng value.
                    lng = checked(lng + 1);
                    sHash = (Hashtable)ListAccess.qdb(sArr, num);

                    // Each of the six blocks repeats the same five-part statement shape and
                    // differs only in the key checked and the string placed before the value; a
                    // key absent from the row issues no statement.
                    if (KeyChecker.ppa(sHash, StringTable.GetString(486881)))
                    {
                        string[] array = new string[5];
                        array[0] = StringTable.GetString(486823);
                        array[1] = IntToString.pvz(ref lng);
                        array[2] = StringTable.GetString(568759);
                        // The row value is joined in with its single quotes doubled.
                        array[3] = EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sHash, StringTable.GetString(486881))));
                        array[4] = StringTable.GetString(568739);
                        text = StringJoiner2.pke(array);
                        target.OpenConnection(text);
                    }

                    if (KeyChecker.ppa(sHash, StringTable.GetString(568721)))
                    {
                        string[] array2 = new string[5];
                        array2[0] = StringTable.GetString(486823);
                        array2[1] = IntToString.pvz(ref lng);
                        array2[2] = StringTable.GetString(568666);
                        array2[3] = EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sHash, StringTable.GetString(568721))));
                        array2[4] = StringTable.GetString(568739);
                        text = StringJoiner2.pke(array2);
                        target.OpenConnection(text);
                    }

                    if (KeyChecker.ppa(sHash, StringTable.GetString(568646)))
                    {
                        string[] array3 = new string[5];
                        array3[0] = StringTable.GetString(486823);
                        array3[1] = IntToString.pvz(ref lng);
                        array3[2] = StringTable.GetString(568631);
                        array3[3] = EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sHash, StringTable.GetString(568646))));
                        array3[4] = StringTable.GetString(568739);
                        text = StringJoiner2.pke(array3);
                        target.OpenConnection(text);
                    }

                    if (KeyChecker.ppa(sHash, StringTable.GetString(568611)))
                    {
                        string[] array3 = new string[5];
                        array3[0] = StringTable.GetString(486823);
                        array3[1] = IntToString.pvz(ref lng);
                        array3[2] = StringTable.GetString(568596);
                        array3[3] = EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sHash, StringTable.GetString(568611))));
                        array3[4] = StringTable.GetString(568739);
                        text = StringJoiner2.pke(array3);
                        target.OpenConnection(text);
                    }

                    if (KeyChecker.ppa(sHash, StringTable.GetString(568576)))
                    {
                        string[] array3 = new string[5];
                        array3[0] = StringTable.GetString(486823);
                        array3[1] = IntToString.pvz(ref lng);
                        array3[2] = StringTable.GetString(568560);
                        array3[3] = EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sHash, StringTable.GetString(568576))));
                        array3[4] = StringTable.GetString(568739);
                        text = StringJoiner2.pke(array3);
                        target.OpenConnection(text);
                    }

                    if (KeyChecker.ppa(sHash, StringTable.GetString(568539)))
                    {
                        string[] array3 = new string[5];
                        array3[0] = StringTable.GetString(486823);
                        array3[1] = IntToString.pvz(ref lng);
                        array3[2] = StringTable.GetString(568518);
                        array3[3] = EscapeSql(ObjectToString.ovo(HashtableReader.ppc(sHash, StringTable.GetString(568539))));
                        array3[4] = StringTable.GetString(568739);
                        text = StringJoiner2.pke(array3);
                        target.OpenConnection(text);
                    }
                }
            }

            // Runs even when the first LoadEntries call fails or returns no rows, and reloads page
            // 1 first, so the first page's optLoc is logged here too.
            do
            {
                source.LoadEntries(StringTable.GetString(486883), page, ref bitmap, ref sArr, ref optLoc);
                // pho appears to compare optLoc against the empty string; the loop continues while
                // this same test holds, so the paging stops on the first page where it fails.
                if (StringComparer2.pho(optLoc, ""))
                {
                    // reportCount is incremented before it is written, so the first logged entry
                    // after a reset gets 1.
                    reportCount = checked(reportCount + 1);
                    string[] array4 = new string[5];
                    array4[0] = StringTable.GetString(568492);
                    array4[1] = IntToString.pvz(ref reportCount);
                    array4[2] = StringTable.GetString(566160);
                    array4[3] = EscapeSql(optLoc);
                    array4[4] = StringTable.GetString(568739);
                    text = StringJoiner2.pke(array4);
                    target.OpenConnection(text);
                }

                // checked arithmetic throws on overflow; the catch below turns that into a message
                // box and a false return.
                page = checked(page + 1);
            } while (StringComparer2.pho(optLoc, ""));
        }
        catch (Exception ex)
        {
            MessageDisplay.qef(ExceptionFormatter.qbt(ex), StringTable.GetString(566138), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }
}
