using System;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

/// <summary>
/// The user's stored settings (ReportModel.dtx, LoginForm.settings). SaveSettings writes every
/// field as a string value under HKCU\KeyName and LoadSettings reads them back.
/// </summary>
internal sealed class RegistrySettings
{
    internal const string DefaultKey = @"Software\NorroRix";

    internal string KeyName = DefaultKey;

    internal string ServerAddress = "";
    internal string UserName = "";
    internal string ProxyHost = "";
    internal string Language = "";
    internal string Theme = "";
    internal string DownloadFolder = "";
    internal string CacheFolder = "";
    internal string LogFolder = "";
    internal string ResourceName = "";
    internal bool MinimizeToTray;
    internal bool StartHidden;
    internal bool CheckForUpdates;
    internal bool EnableLogging;
    internal bool AutoStart;
    internal bool DisableIncremental;
    internal string ebl = "";
    internal bool ebr;
    internal bool ebs;
    internal string ebx = "";
    internal bool ebz;
    internal bool ecb;
    internal bool ecc;

    private FieldInfo[] Stored => GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(info => info.Name != nameof(KeyName)).ToArray();

    internal void SaveSettings()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            foreach (FieldInfo field in Stored)
                key.SetValue(field.Name, Convert.ToString(field.GetValue(this)));
    }

    internal void LoadSettings()
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            foreach (FieldInfo field in Stored)
                if (key?.GetValue(field.Name) is string value)
                    field.SetValue(this, Convert.ChangeType(value, field.FieldType));
    }

    internal void ece() => SaveSettings();

    internal static string GetStringValue(string name, string defaultValue)
    {
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DefaultKey))
            return Convert.ToString(key?.GetValue(name, defaultValue) ?? defaultValue);
    }
}
