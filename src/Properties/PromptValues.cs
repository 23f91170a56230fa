namespace DolphinTextEditorMenu.Properties
{
    internal sealed partial class PromptValues
    {
        public override void Save()
        {
            // A prompt not answered in the session would be saved empty under Mono.
            Settings.AssignEachValue(this);
            base.Save();
        }
    }
}
