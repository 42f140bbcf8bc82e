using System;

internal static class nu
{
    internal static Type ovm(object value) => value.GetType();
}
