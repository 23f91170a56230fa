using System.Configuration;

namespace DolphinTextEditorMenu.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono writes only the settings that were assigned in the session: one that was only read
        /// is saved empty, and a collection changed in place keeps its old value. Each setting is
        /// assigned its own value first, so all are written as they stand.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in this.Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
