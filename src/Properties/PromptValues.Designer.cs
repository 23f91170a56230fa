namespace DolphinTextEditorMenu.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class PromptValues : global::System.Configuration.ApplicationSettingsBase {
        
        private static PromptValues defaultInstance = ((PromptValues)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new PromptValues())));
        
        public static PromptValues Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\"\"")]
        public string AppendText {
            get {
                return ((string)(this["AppendText"]));
            }
            set {
                this["AppendText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\"\"")]
        public string PrependText {
            get {
                return ((string)(this["PrependText"]));
            }
            set {
                this["PrependText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string AppendNumber {
            get {
                return ((string)(this["AppendNumber"]));
            }
            set {
                this["AppendNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string PrependNumber {
            get {
                return ((string)(this["PrependNumber"]));
            }
            set {
                this["PrependNumber"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string LineSpacing {
            get {
                return ((string)(this["LineSpacing"]));
            }
            set {
                this["LineSpacing"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string RemoveCharsLeading {
            get {
                return ((string)(this["RemoveCharsLeading"]));
            }
            set {
                this["RemoveCharsLeading"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string RemoveCharsTrailing {
            get {
                return ((string)(this["RemoveCharsTrailing"]));
            }
            set {
                this["RemoveCharsTrailing"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string RepeatText {
            get {
                return ((string)(this["RepeatText"]));
            }
            set {
                this["RepeatText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\" \"")]
        public string JoinUpLines {
            get {
                return ((string)(this["JoinUpLines"]));
            }
            set {
                this["JoinUpLines"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\">\"")]
        public string RemoveLinesStartingWith {
            get {
                return ((string)(this["RemoveLinesStartingWith"]));
            }
            set {
                this["RemoveLinesStartingWith"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\"<\"")]
        public string RemoveLinesEndingWith {
            get {
                return ((string)(this["RemoveLinesEndingWith"]));
            }
            set {
                this["RemoveLinesEndingWith"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public string WrapCharacter {
            get {
                return ((string)(this["WrapCharacter"]));
            }
            set {
                this["WrapCharacter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public string WrapWord {
            get {
                return ((string)(this["WrapWord"]));
            }
            set {
                this["WrapWord"] = value;
            }
        }
    }
}
