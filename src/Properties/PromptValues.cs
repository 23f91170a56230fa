using System.Configuration;

namespace DolphinTextEditorMenu.Properties
{
    internal sealed partial class PromptValues
    {
        /// <summary>
        /// Mono writes only the prompt values that were assigned in the session: one that was only
        /// read is saved empty. Each value is assigned itself first, so all are written as they
        /// stand.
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
