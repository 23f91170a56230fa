using System.Configuration;

namespace DolphinTextEditorMenu.Properties
{
    internal sealed partial class Settings
    {
        public override void Save()
        {
            AssignEachValue(this);
            base.Save();
        }

        /// <summary>
        /// Mono writes only the settings that were assigned in the session: one that was only read
        /// is saved empty, and a collection changed in place keeps its old value. Each setting is
        /// assigned its own value before a save, so all are written as they stand.
        /// </summary>
        internal static void AssignEachValue(ApplicationSettingsBase settings)
        {
            foreach (SettingsProperty property in settings.Properties)
            {
                settings[property.Name] = settings[property.Name];
            }
        }
    }
}
