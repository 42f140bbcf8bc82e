using Microsoft.Win32;

/// <summary>
/// MainForm's store for the encrypted configuration: one value per name under its own key, apart
/// from RegistrySettings' values.
/// </summary>
internal sealed class ConfigStore
{
    internal const string KeyName = RegistrySettings.DefaultKey + @"\Configuration";

    internal void eps(string name, string value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            key.SetValue(name, value);
    }
}
