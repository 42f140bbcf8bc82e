using System.Configuration;

namespace NorroRix.Properties
{
    /// <summary>
    /// The per-user settings older builds kept (read once by MainForm and LoginForm to carry them
    /// over into RegistrySettings), stored by ApplicationSettingsBase in the user's config file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        internal static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string User { get => (string)this[nameof(User)]; set => this[nameof(User)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Pass { get => (string)this[nameof(Pass)]; set => this[nameof(Pass)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SaveLogin { get => (bool)this[nameof(SaveLogin)]; set => this[nameof(SaveLogin)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Ent { get => (string)this[nameof(Ent)]; set => this[nameof(Ent)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PelmevelClient { get => (string)this[nameof(PelmevelClient)]; set => this[nameof(PelmevelClient)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SavedLicensees { get => (string)this[nameof(SavedLicensees)]; set => this[nameof(SavedLicensees)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SavedCruisedBy { get => (string)this[nameof(SavedCruisedBy)]; set => this[nameof(SavedCruisedBy)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Reports { get => (string)this[nameof(Reports)]; set => this[nameof(Reports)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastReport { get => (string)this[nameof(LastReport)]; set => this[nameof(LastReport)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string GridColor { get => (string)this[nameof(GridColor)]; set => this[nameof(GridColor)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoSortTypes { get => (bool)this[nameof(AutoSortTypes)]; set => this[nameof(AutoSortTypes)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoSortBlocks { get => (bool)this[nameof(AutoSortBlocks)]; set => this[nameof(AutoSortBlocks)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AreaAutoFill { get => (bool)this[nameof(AreaAutoFill)]; set => this[nameof(AreaAutoFill)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CallUpgrade { get => (bool)this[nameof(CallUpgrade)]; set => this[nameof(CallUpgrade)] = value; }
    }
}
