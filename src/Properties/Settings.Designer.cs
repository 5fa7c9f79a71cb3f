namespace BigBoy.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0" +
        ".0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\ExcludeRaceFilter.csv")]
        public string RaceFilter {
            get {
                return ((string)(this["RaceFilter"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\CpmDB.csv")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CpmDB {
            get {
                return ((string)(this["CpmDB"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\AllocatedWeightDB.csv")]
        public string AllocatedWeightDB {
            get {
                return ((string)(this["AllocatedWeightDB"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\BeatenDistanceDB.csv")]
        public string BeatenDistanceDB {
            get {
                return ((string)(this["BeatenDistanceDB"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\DaysSinceStartDB.csv")]
        public string DaysSinceStartDB {
            get {
                return ((string)(this["DaysSinceStartDB"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\JockeyDB.csv")]
        public string JockeyDB {
            get {
                return ((string)(this["JockeyDB"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\PlaceStrikeRateDB.csv")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public string PlaceStrikeRateDB {
            get {
                return ((string)(this["PlaceStrikeRateDB"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\PrizeMoneyDB.csv")]
        public string PrizeMoneyDB {
            get {
                return ((string)(this["PrizeMoneyDB"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\TodayBarrierDB.csv")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TodayBarrierDB {
            get {
                return ((string)(this["TodayBarrierDB"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\TrackDB.csv")]
        public string TrackDB {
            get {
                return ((string)(this["TrackDB"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\TrackDistanceDB.csv")]
        public string TrackDistanceDB {
            get {
                return ((string)(this["TrackDistanceDB"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\DistanceChangeDB.csv")]
        public string DistanceChangeDB {
            get {
                return ((string)(this["DistanceChangeDB"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\DASpeedRatingsData\\vlookup_table.csv")]
        public string VLookupTable {
            get {
                return ((string)(this["VLookupTable"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data\\DASpeedRatingsData\\shortnames.txt")]
        public string ShortNamesTable {
            get {
                return ((string)(this["ShortNamesTable"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8631/")]
        public string WebSiteUrl {
            get {
                return ((string)(this["WebSiteUrl"]));
            }
        }
    }
}
