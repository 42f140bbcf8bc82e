using System;
using System.Drawing.Printing;
using System.Reflection;
using System.Reflection.Emit;

/// <summary>
/// Stands for the base call of an OnBeginPrint override: runs PrintDocument.OnBeginPrint itself
/// (a non-virtual call, so not the override again), which raises the BeginPrint event.
/// </summary>
internal static class PrintBeginHandler
{
    private static readonly Action<PrintDocument, PrintEventArgs> BaseBeginPrint = CreateBaseCall();

    internal static void Handle(PrintDocument document, PrintEventArgs e) => BaseBeginPrint(document, e);

    private static Action<PrintDocument, PrintEventArgs> CreateBaseCall()
    {
        var method = new DynamicMethod("OnBeginPrint", null, new[] { typeof(PrintDocument), typeof(PrintEventArgs) }, typeof(PrintDocument), true);
        ILGenerator il = method.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldarg_1);
        il.Emit(OpCodes.Call, typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.Instance | BindingFlags.NonPublic));
        il.Emit(OpCodes.Ret);
        return (Action<PrintDocument, PrintEventArgs>)method.CreateDelegate(typeof(Action<PrintDocument, PrintEventArgs>));
    }
}
