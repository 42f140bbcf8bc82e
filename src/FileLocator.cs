using System;

/// <summary>Finds the files the program keeps its configuration in.</summary>
internal static class FileLocator
{
    /// <summary>The path of the application's configuration file.</summary>
    internal static string epm() => AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
}
