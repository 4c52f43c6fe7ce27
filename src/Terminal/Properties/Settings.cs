/*
 * Declares the user settings as typed properties, each reading and writing the base indexer under
 * a string key equal to its own name, so key and property name must match. One synchronized
 * instance is shared through Default. The constructor replaces the empty attribute defaults of
 * many key-map and toolbar settings with values from AppStrings.Messages. Those values are
 * returned while nothing is saved, and Reset restores them. Reset walks every declared setting,
 * turns each default into the property's type and saves once at the end.
 */
namespace tn3270.Properties
{
    /// <summary>
    /// The program's user settings, kept by the standard per-user config file under this class's
    /// full name (Import, Export, Reset and the command-line config switches copy that file).
    /// Every setting is user-scoped.
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(UserConfigProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the class is first used, and passed through Synchronized so the shared
        /// object can be used from more than one thread; the cast is needed because Synchronized
        /// returns the base settings type.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        /// <summary>
        /// Every caller gets this one instance, so a value set through one caller is the value the
        /// next caller reads, and Save or Reset on it acts on all settings together.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gives the key map and the toolbar layout their first-start values: the commands and
        /// toolbar item names the program compares them with.
        /// </summary>
        public Settings()
        {
            // Each row pairs a setting name with its first-start default. Rows are looked up by
            // name, so their order has no effect, but each name must be a declared property.
            // Several keys share a value: key_keypad_enter, key_return and key_right_ctrl all get
            // Ev(); key_tab and key_keypad_plus get ea(); key_shift_tab and key_keypad_minus get
            // eB(); key_sf1 to key_sf8 get the same calls as key_f13 to key_f20.
            string[,] firstStart = {
                { "key_ESC", global::AppStrings.Messages.EV() },
                { "key_backspace", global::AppStrings.Messages.EX() },
                { "key_ctrl_down", global::AppStrings.Messages.eC() },
                { "key_ctrl_left", global::AppStrings.Messages.ec() },
                { "key_ctrl_right", global::AppStrings.Messages.eD() },
                { "key_ctrl_up", global::AppStrings.Messages.eb() },
                { "key_delete", global::AppStrings.Messages.Ew() },
                { "key_down", global::AppStrings.Messages.Ey() },
                { "key_end", global::AppStrings.Messages.ES() },
                { "key_f1", global::AppStrings.Messages.EC() },
                { "key_f10", global::AppStrings.Messages.Eg() },
                { "key_f11", global::AppStrings.Messages.EH() },
                { "key_f12", global::AppStrings.Messages.Eh() },
                { "key_f13", global::AppStrings.Messages.EI() },
                { "key_f14", global::AppStrings.Messages.Ei() },
                { "key_f15", global::AppStrings.Messages.EJ() },
                { "key_f16", global::AppStrings.Messages.Ej() },
                { "key_f17", global::AppStrings.Messages.EK() },
                { "key_f18", global::AppStrings.Messages.Ek() },
                { "key_f19", global::AppStrings.Messages.EL() },
                { "key_f2", global::AppStrings.Messages.Ec() },
                { "key_f20", global::AppStrings.Messages.El() },
                { "key_f3", global::AppStrings.Messages.ED() },
                { "key_f4", global::AppStrings.Messages.Ed() },
                { "key_f5", global::AppStrings.Messages.EE() },
                { "key_f6", global::AppStrings.Messages.Ee() },
                { "key_f7", global::AppStrings.Messages.EF() },
                { "key_f8", global::AppStrings.Messages.Ef() },
                { "key_f9", global::AppStrings.Messages.EG() },
                { "key_home", global::AppStrings.Messages.eh() },
                { "key_insert", global::AppStrings.Messages.EP() },
                { "key_keypad_enter", global::AppStrings.Messages.Ev() },
                { "key_keypad_minus", global::AppStrings.Messages.eB() },
                { "key_keypad_plus", global::AppStrings.Messages.ea() },
                { "key_left", global::AppStrings.Messages.Ez() },
                { "key_print", global::AppStrings.Messages.eA() },
                { "key_return", global::AppStrings.Messages.Ev() },
                { "key_right", global::AppStrings.Messages.EZ() },
                { "key_right_ctrl", global::AppStrings.Messages.Ev() },
                { "key_sf1", global::AppStrings.Messages.EI() },
                { "key_sf10", global::AppStrings.Messages.Em() },
                { "key_sf11", global::AppStrings.Messages.EN() },
                { "key_sf12", global::AppStrings.Messages.En() },
                { "key_sf2", global::AppStrings.Messages.Ei() },
                { "key_sf3", global::AppStrings.Messages.EJ() },
                { "key_sf4", global::AppStrings.Messages.Ej() },
                { "key_sf5", global::AppStrings.Messages.EK() },
                { "key_sf6", global::AppStrings.Messages.Ek() },
                { "key_sf7", global::AppStrings.Messages.EL() },
                { "key_sf8", global::AppStrings.Messages.El() },
                { "key_sf9", global::AppStrings.Messages.EM() },
                { "key_shift_ESC", global::AppStrings.Messages.Et() },
                { "key_shift_down", global::AppStrings.Messages.eG() },
                { "key_shift_left", global::AppStrings.Messages.eg() },
                { "key_shift_return", global::AppStrings.Messages.EW() },
                { "key_shift_right", global::AppStrings.Messages.eH() },
                { "key_shift_tab", global::AppStrings.Messages.eB() },
                { "key_shift_up", global::AppStrings.Messages.ef() },
                { "key_tab", global::AppStrings.Messages.ea() },
                { "key_up", global::AppStrings.Messages.EY() },
                { "toolstrip0", global::AppStrings.Messages.DH() },
                { "toolstrip1", global::AppStrings.Messages.Dh() },
                { "toolstrip2", global::AppStrings.Messages.dD() },
                { "toolstrip3", global::AppStrings.Messages.DI() },
                { "toolstrip4", global::AppStrings.Messages.DJ() },
                { "toolstrip5", global::AppStrings.Messages.Di() },
                { "toolstrip6", global::AppStrings.Messages.dd() },
                { "toolstrip7", global::AppStrings.Messages.Dj() },
                { "toolstrip8", global::AppStrings.Messages.DK() },
                { "toolstrip9", global::AppStrings.Messages.dE() },
                { "toolstrip10", global::AppStrings.Messages.DL() },
                { "toolstrip11", global::AppStrings.Messages.Dl() },
                { "toolstrip12", global::AppStrings.Messages.DM() },
                { "toolstrip13", global::AppStrings.Messages.Dm() },
                { "toolstrip14", global::AppStrings.Messages.DN() },
                { "toolstrip15", global::AppStrings.Messages.Dn() },
                { "toolstrip16", global::AppStrings.Messages.DO() },
                { "toolstrip17", global::AppStrings.Messages.Do() },
                { "toolstrip18", global::AppStrings.Messages.DP() },
                { "toolstrip19", global::AppStrings.Messages.Dp() },
                { "toolstrip20", global::AppStrings.Messages.DQ() },
                { "toolstrip21", global::AppStrings.Messages.Dq() },
                { "toolstrip22", global::AppStrings.Messages.de() },
                { "toolstrip23", global::AppStrings.Messages.Dx() },
                { "toolstrip24", global::AppStrings.Messages.DY() },
                { "toolstrip25", global::AppStrings.Messages.da() },
                { "toolstrip26", global::AppStrings.Messages.db() },
                { "toolstrip27", global::AppStrings.Messages.dC() },
                { "toolstrip28", global::AppStrings.Messages.dF() },
                { "toolstrip29", global::AppStrings.Messages.Dk() },
            };
            // GetLength(0) is the row count, 90 here (60 key rows and 30 toolstrip rows). Each row
            // overwrites the empty DefaultValue the attribute gave. This runs in the constructor,
            // so it happens before any setting is read through this instance.
            for (int i = 0; i < firstStart.GetLength(0); i++)
                this.Properties[firstStart[i, 0]].DefaultValue = firstStart[i, 1];
        }

        /// <summary>
        /// Puts every setting back to its default and saves it. (Mono's own Reset saves the old
        /// values back.)
        /// </summary>
        public new void Reset()
        {
            // Hides the base Reset with new rather than overriding it, so only a call made through
            // a Settings-typed reference, such as Default, runs this loop. Each declared setting
            // is visited once.
            foreach (global::System.Configuration.SettingsProperty property in this.Properties)
            {
                object value = property.DefaultValue;
                // Non-string defaults are held as text and are parsed with the type's converter in
                // the invariant culture: "23" becomes the int 23, "800, 600" a Size of 800 by 600,
                // "Normal" the window state Normal and "Courier New, 10pt" a Font. String
                // defaults, among them the 90 set by the constructor, are assigned as they stand.
                if (property.PropertyType != typeof(string))
                    value = global::System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString((string)value);
                // Assigning through the indexer changes only the in-memory value; the stored copy
                // is untouched until the Save below.
                this[property.Name] = value;
            }
            // One Save after the loop hands every reset value to the provider together, instead of
            // saving once per setting.
            this.Save();
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_1
        {
            // Unboxes the value held under this exact key, which must match the property name.
            // With nothing saved, the framework parses the attribute text "False", so the flag
            // reads false.
            get { return (bool)this["certificate_1"]; }
            // Changes only the in-memory value; it reaches the user config when Save runs, as it
            // does at the end of Reset.
            set { this["certificate_1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_2
        {
            // Second of twenty certificate flags, numbered 1 to 20 with no flag 0; it reads false
            // until saved, and Reset parses "False" back.
            get { return (bool)this["certificate_2"]; }
            set { this["certificate_2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_3
        {
            // Third certificate flag; like the others it is a bool, so Reset converts its default
            // through the bool converter.
            get { return (bool)this["certificate_3"]; }
            set { this["certificate_3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_4
        {
            // Fourth certificate flag; it reads false for a user who has never saved one.
            get { return (bool)this["certificate_4"]; }
            set { this["certificate_4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_5
        {
            // Fifth certificate flag, with the same "False" default as the rest of the series.
            get { return (bool)this["certificate_5"]; }
            set { this["certificate_5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_6
        {
            // Sixth certificate flag; setting it without a later Save leaves the stored copy
            // unchanged.
            get { return (bool)this["certificate_6"]; }
            set { this["certificate_6"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_7
        {
            // Seventh certificate flag; the number 7 in the key string matches the property name.
            get { return (bool)this["certificate_7"]; }
            set { this["certificate_7"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_8
        {
            // Eighth certificate flag, false by default.
            get { return (bool)this["certificate_8"]; }
            set { this["certificate_8"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_9
        {
            // Ninth certificate flag; the cast needs a boxed bool, which both the default parse
            // and the setter supply.
            get { return (bool)this["certificate_9"]; }
            set { this["certificate_9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_10
        {
            // Tenth certificate flag; from here on the names carry two digits, with no zero
            // padding below ten.
            get { return (bool)this["certificate_10"]; }
            set { this["certificate_10"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_11
        {
            // Eleventh certificate flag, false until saved.
            get { return (bool)this["certificate_11"]; }
            set { this["certificate_11"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_12
        {
            // Twelfth certificate flag; Reset sets it back to false along with the others.
            get { return (bool)this["certificate_12"]; }
            set { this["certificate_12"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_13
        {
            // Thirteenth certificate flag, false by default.
            get { return (bool)this["certificate_13"]; }
            set { this["certificate_13"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_14
        {
            // Fourteenth certificate flag, false by default.
            get { return (bool)this["certificate_14"]; }
            set { this["certificate_14"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_15
        {
            // Fifteenth certificate flag, false until saved.
            get { return (bool)this["certificate_15"]; }
            set { this["certificate_15"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_16
        {
            // Sixteenth certificate flag, false until saved.
            get { return (bool)this["certificate_16"]; }
            set { this["certificate_16"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_17
        {
            // Seventeenth certificate flag; its default is parsed from "False" like the rest.
            get { return (bool)this["certificate_17"]; }
            set { this["certificate_17"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_18
        {
            // Eighteenth certificate flag, false by default.
            get { return (bool)this["certificate_18"]; }
            set { this["certificate_18"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_19
        {
            // Nineteenth certificate flag, false by default.
            get { return (bool)this["certificate_19"]; }
            set { this["certificate_19"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool certificate_20
        {
            // Twentieth and last certificate flag, false until saved.
            get { return (bool)this["certificate_20"]; }
            set { this["certificate_20"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_autologin
        {
            // Slot 1 of twenty connection slots. Each slot declares the same fifteen settings with
            // identical defaults, under the prefixes connect1_ to connect20_. This bool reads
            // false until saved.
            get { return (bool)this["connect1_autologin"]; }
            set { this["connect1_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect1_autopassword
        {
            // A plain string that reads as the empty string until saved; Reset copies that empty
            // default without conversion because the type is string.
            get { return (string)this["connect1_autopassword"]; }
            set { this["connect1_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect1_autouser
        {
            // String, empty by default; Reset handles it the same way as the password setting
            // above.
            get { return (string)this["connect1_autouser"]; }
            set { this["connect1_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_confirm_exit
        {
            // Bool for slot 1; false until saved.
            get { return (bool)this["connect1_confirm_exit"]; }
            set { this["connect1_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_exit_on_session
        {
            // Bool for slot 1; Reset sets it false again.
            get { return (bool)this["connect1_exit_on_session"]; }
            set { this["connect1_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_inuse
        {
            // Bool for slot 1, false by default; in this class only the setter and Reset change
            // it.
            get { return (bool)this["connect1_inuse"]; }
            set { this["connect1_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect1_ip
        {
            // String, empty until saved; the getter returns the stored text with no parsing or
            // checks.
            get { return (string)this["connect1_ip"]; }
            set { this["connect1_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect1_luname
        {
            // String for slot 1, empty by default.
            get { return (string)this["connect1_luname"]; }
            set { this["connect1_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect1_name
        {
            // String for slot 1; an unnamed slot reads as the empty string.
            get { return (string)this["connect1_name"]; }
            set { this["connect1_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect1_port
        {
            // The only int in the slot: when nothing is saved, the attribute text "23" is parsed
            // to 23, and Reset parses it the same way with the int converter.
            get { return (int)this["connect1_port"]; }
            set { this["connect1_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_send_keep_alive
        {
            // Bool for slot 1, false until saved.
            get { return (bool)this["connect1_send_keep_alive"]; }
            set { this["connect1_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_ssl
        {
            // Bool for slot 1, false until saved.
            get { return (bool)this["connect1_ssl"]; }
            set { this["connect1_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect1_termtype
        {
            // String, empty by default; the constructor's list has no rows for connection slots,
            // so none of their strings gets a non-empty default.
            get { return (string)this["connect1_termtype"]; }
            set { this["connect1_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_tn3270e
        {
            // Bool for slot 1, false until saved.
            get { return (bool)this["connect1_tn3270e"]; }
            set { this["connect1_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect1_use_as_default_host
        {
            // Last setting of slot 1, a bool that is false until saved; each slot keeps its own
            // flag, and setting one does not change the others.
            get { return (bool)this["connect1_use_as_default_host"]; }
            set { this["connect1_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_autologin
        {
            // Slot 2 begins: it has the same fifteen settings and defaults as slot 1, under the
            // prefix connect2_, which each key string must keep.
            get { return (bool)this["connect2_autologin"]; }
            set { this["connect2_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect2_autopassword
        {
            get { return (string)this["connect2_autopassword"]; }
            set { this["connect2_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect2_autouser
        {
            get { return (string)this["connect2_autouser"]; }
            set { this["connect2_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_confirm_exit
        {
            get { return (bool)this["connect2_confirm_exit"]; }
            set { this["connect2_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_exit_on_session
        {
            get { return (bool)this["connect2_exit_on_session"]; }
            set { this["connect2_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_inuse
        {
            get { return (bool)this["connect2_inuse"]; }
            set { this["connect2_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect2_ip
        {
            get { return (string)this["connect2_ip"]; }
            set { this["connect2_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect2_luname
        {
            get { return (string)this["connect2_luname"]; }
            set { this["connect2_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect2_name
        {
            get { return (string)this["connect2_name"]; }
            set { this["connect2_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect2_port
        {
            // Slot 2's port reads 23 until saved, parsed from the attribute text.
            get { return (int)this["connect2_port"]; }
            set { this["connect2_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_send_keep_alive
        {
            get { return (bool)this["connect2_send_keep_alive"]; }
            set { this["connect2_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_ssl
        {
            get { return (bool)this["connect2_ssl"]; }
            set { this["connect2_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect2_termtype
        {
            get { return (string)this["connect2_termtype"]; }
            set { this["connect2_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_tn3270e
        {
            get { return (bool)this["connect2_tn3270e"]; }
            set { this["connect2_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect2_use_as_default_host
        {
            // Ends slot 2; this flag reads false until saved.
            get { return (bool)this["connect2_use_as_default_host"]; }
            set { this["connect2_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_autologin
        {
            // Slot 3 begins, repeating slot 1's settings and defaults under connect3_.
            get { return (bool)this["connect3_autologin"]; }
            set { this["connect3_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect3_autopassword
        {
            get { return (string)this["connect3_autopassword"]; }
            set { this["connect3_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect3_autouser
        {
            get { return (string)this["connect3_autouser"]; }
            set { this["connect3_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_confirm_exit
        {
            get { return (bool)this["connect3_confirm_exit"]; }
            set { this["connect3_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_exit_on_session
        {
            get { return (bool)this["connect3_exit_on_session"]; }
            set { this["connect3_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_inuse
        {
            get { return (bool)this["connect3_inuse"]; }
            set { this["connect3_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect3_ip
        {
            get { return (string)this["connect3_ip"]; }
            set { this["connect3_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect3_luname
        {
            get { return (string)this["connect3_luname"]; }
            set { this["connect3_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect3_name
        {
            get { return (string)this["connect3_name"]; }
            set { this["connect3_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect3_port
        {
            // Slot 3's port: the int 23 until saved.
            get { return (int)this["connect3_port"]; }
            set { this["connect3_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_send_keep_alive
        {
            get { return (bool)this["connect3_send_keep_alive"]; }
            set { this["connect3_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_ssl
        {
            get { return (bool)this["connect3_ssl"]; }
            set { this["connect3_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect3_termtype
        {
            get { return (string)this["connect3_termtype"]; }
            set { this["connect3_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_tn3270e
        {
            get { return (bool)this["connect3_tn3270e"]; }
            set { this["connect3_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect3_use_as_default_host
        {
            // Last setting of slot 3, false by default.
            get { return (bool)this["connect3_use_as_default_host"]; }
            set { this["connect3_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_autologin
        {
            // Slot 4 begins; its keys use the prefix connect4_ and its defaults match slot 1.
            get { return (bool)this["connect4_autologin"]; }
            set { this["connect4_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect4_autopassword
        {
            get { return (string)this["connect4_autopassword"]; }
            set { this["connect4_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect4_autouser
        {
            get { return (string)this["connect4_autouser"]; }
            set { this["connect4_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_confirm_exit
        {
            get { return (bool)this["connect4_confirm_exit"]; }
            set { this["connect4_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_exit_on_session
        {
            get { return (bool)this["connect4_exit_on_session"]; }
            set { this["connect4_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_inuse
        {
            get { return (bool)this["connect4_inuse"]; }
            set { this["connect4_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect4_ip
        {
            get { return (string)this["connect4_ip"]; }
            set { this["connect4_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect4_luname
        {
            get { return (string)this["connect4_luname"]; }
            set { this["connect4_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect4_name
        {
            get { return (string)this["connect4_name"]; }
            set { this["connect4_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect4_port
        {
            // Slot 4's port, parsed from "23" when nothing is saved and again by Reset.
            get { return (int)this["connect4_port"]; }
            set { this["connect4_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_send_keep_alive
        {
            get { return (bool)this["connect4_send_keep_alive"]; }
            set { this["connect4_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_ssl
        {
            get { return (bool)this["connect4_ssl"]; }
            set { this["connect4_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect4_termtype
        {
            get { return (string)this["connect4_termtype"]; }
            set { this["connect4_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_tn3270e
        {
            get { return (bool)this["connect4_tn3270e"]; }
            set { this["connect4_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect4_use_as_default_host
        {
            // Ends slot 4; false until saved.
            get { return (bool)this["connect4_use_as_default_host"]; }
            set { this["connect4_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_autologin
        {
            // Slot 5 begins, with the same fifteen settings under connect5_.
            get { return (bool)this["connect5_autologin"]; }
            set { this["connect5_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect5_autopassword
        {
            get { return (string)this["connect5_autopassword"]; }
            set { this["connect5_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect5_autouser
        {
            get { return (string)this["connect5_autouser"]; }
            set { this["connect5_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_confirm_exit
        {
            get { return (bool)this["connect5_confirm_exit"]; }
            set { this["connect5_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_exit_on_session
        {
            get { return (bool)this["connect5_exit_on_session"]; }
            set { this["connect5_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_inuse
        {
            get { return (bool)this["connect5_inuse"]; }
            set { this["connect5_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect5_ip
        {
            get { return (string)this["connect5_ip"]; }
            set { this["connect5_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect5_luname
        {
            get { return (string)this["connect5_luname"]; }
            set { this["connect5_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect5_name
        {
            get { return (string)this["connect5_name"]; }
            set { this["connect5_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect5_port
        {
            // Slot 5's port reads 23 until saved.
            get { return (int)this["connect5_port"]; }
            set { this["connect5_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_send_keep_alive
        {
            get { return (bool)this["connect5_send_keep_alive"]; }
            set { this["connect5_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_ssl
        {
            get { return (bool)this["connect5_ssl"]; }
            set { this["connect5_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect5_termtype
        {
            get { return (string)this["connect5_termtype"]; }
            set { this["connect5_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_tn3270e
        {
            get { return (bool)this["connect5_tn3270e"]; }
            set { this["connect5_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect5_use_as_default_host
        {
            // Last setting of slot 5, false by default.
            get { return (bool)this["connect5_use_as_default_host"]; }
            set { this["connect5_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_autologin
        {
            // Slot 6 begins; prefix connect6_, defaults as in slot 1.
            get { return (bool)this["connect6_autologin"]; }
            set { this["connect6_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect6_autopassword
        {
            get { return (string)this["connect6_autopassword"]; }
            set { this["connect6_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect6_autouser
        {
            get { return (string)this["connect6_autouser"]; }
            set { this["connect6_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_confirm_exit
        {
            get { return (bool)this["connect6_confirm_exit"]; }
            set { this["connect6_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_exit_on_session
        {
            get { return (bool)this["connect6_exit_on_session"]; }
            set { this["connect6_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_inuse
        {
            get { return (bool)this["connect6_inuse"]; }
            set { this["connect6_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect6_ip
        {
            get { return (string)this["connect6_ip"]; }
            set { this["connect6_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect6_luname
        {
            get { return (string)this["connect6_luname"]; }
            set { this["connect6_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect6_name
        {
            get { return (string)this["connect6_name"]; }
            set { this["connect6_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect6_port
        {
            // Slot 6's port: an int, 23 until saved.
            get { return (int)this["connect6_port"]; }
            set { this["connect6_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_send_keep_alive
        {
            get { return (bool)this["connect6_send_keep_alive"]; }
            set { this["connect6_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_ssl
        {
            get { return (bool)this["connect6_ssl"]; }
            set { this["connect6_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect6_termtype
        {
            get { return (string)this["connect6_termtype"]; }
            set { this["connect6_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_tn3270e
        {
            get { return (bool)this["connect6_tn3270e"]; }
            set { this["connect6_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect6_use_as_default_host
        {
            // Ends slot 6; false until saved.
            get { return (bool)this["connect6_use_as_default_host"]; }
            set { this["connect6_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_autologin
        {
            // Slot 7 begins, repeating the slot pattern under connect7_.
            get { return (bool)this["connect7_autologin"]; }
            set { this["connect7_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect7_autopassword
        {
            get { return (string)this["connect7_autopassword"]; }
            set { this["connect7_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect7_autouser
        {
            get { return (string)this["connect7_autouser"]; }
            set { this["connect7_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_confirm_exit
        {
            get { return (bool)this["connect7_confirm_exit"]; }
            set { this["connect7_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_exit_on_session
        {
            get { return (bool)this["connect7_exit_on_session"]; }
            set { this["connect7_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_inuse
        {
            get { return (bool)this["connect7_inuse"]; }
            set { this["connect7_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect7_ip
        {
            get { return (string)this["connect7_ip"]; }
            set { this["connect7_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect7_luname
        {
            get { return (string)this["connect7_luname"]; }
            set { this["connect7_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect7_name
        {
            get { return (string)this["connect7_name"]; }
            set { this["connect7_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect7_port
        {
            // Slot 7's port reads 23 until saved; Reset restores 23.
            get { return (int)this["connect7_port"]; }
            set { this["connect7_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_send_keep_alive
        {
            get { return (bool)this["connect7_send_keep_alive"]; }
            set { this["connect7_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_ssl
        {
            get { return (bool)this["connect7_ssl"]; }
            set { this["connect7_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect7_termtype
        {
            get { return (string)this["connect7_termtype"]; }
            set { this["connect7_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_tn3270e
        {
            get { return (bool)this["connect7_tn3270e"]; }
            set { this["connect7_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect7_use_as_default_host
        {
            // Last setting of slot 7, false by default.
            get { return (bool)this["connect7_use_as_default_host"]; }
            set { this["connect7_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_autologin
        {
            // Slot 8 begins; its keys carry connect8_.
            get { return (bool)this["connect8_autologin"]; }
            set { this["connect8_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect8_autopassword
        {
            get { return (string)this["connect8_autopassword"]; }
            set { this["connect8_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect8_autouser
        {
            get { return (string)this["connect8_autouser"]; }
            set { this["connect8_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_confirm_exit
        {
            get { return (bool)this["connect8_confirm_exit"]; }
            set { this["connect8_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_exit_on_session
        {
            get { return (bool)this["connect8_exit_on_session"]; }
            set { this["connect8_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_inuse
        {
            get { return (bool)this["connect8_inuse"]; }
            set { this["connect8_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect8_ip
        {
            get { return (string)this["connect8_ip"]; }
            set { this["connect8_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect8_luname
        {
            get { return (string)this["connect8_luname"]; }
            set { this["connect8_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect8_name
        {
            get { return (string)this["connect8_name"]; }
            set { this["connect8_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect8_port
        {
            // Slot 8's port, 23 until saved.
            get { return (int)this["connect8_port"]; }
            set { this["connect8_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_send_keep_alive
        {
            get { return (bool)this["connect8_send_keep_alive"]; }
            set { this["connect8_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_ssl
        {
            get { return (bool)this["connect8_ssl"]; }
            set { this["connect8_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect8_termtype
        {
            get { return (string)this["connect8_termtype"]; }
            set { this["connect8_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_tn3270e
        {
            get { return (bool)this["connect8_tn3270e"]; }
            set { this["connect8_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect8_use_as_default_host
        {
            // Ends slot 8; false until saved.
            get { return (bool)this["connect8_use_as_default_host"]; }
            set { this["connect8_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_autologin
        {
            // Slot 9 begins, with the same settings and defaults under connect9_.
            get { return (bool)this["connect9_autologin"]; }
            set { this["connect9_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect9_autopassword
        {
            get { return (string)this["connect9_autopassword"]; }
            set { this["connect9_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect9_autouser
        {
            get { return (string)this["connect9_autouser"]; }
            set { this["connect9_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_confirm_exit
        {
            get { return (bool)this["connect9_confirm_exit"]; }
            set { this["connect9_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_exit_on_session
        {
            get { return (bool)this["connect9_exit_on_session"]; }
            set { this["connect9_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_inuse
        {
            get { return (bool)this["connect9_inuse"]; }
            set { this["connect9_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect9_ip
        {
            get { return (string)this["connect9_ip"]; }
            set { this["connect9_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect9_luname
        {
            get { return (string)this["connect9_luname"]; }
            set { this["connect9_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect9_name
        {
            get { return (string)this["connect9_name"]; }
            set { this["connect9_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect9_port
        {
            // Slot 9's port reads 23 until saved.
            get { return (int)this["connect9_port"]; }
            set { this["connect9_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_send_keep_alive
        {
            get { return (bool)this["connect9_send_keep_alive"]; }
            set { this["connect9_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_ssl
        {
            get { return (bool)this["connect9_ssl"]; }
            set { this["connect9_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect9_termtype
        {
            get { return (string)this["connect9_termtype"]; }
            set { this["connect9_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_tn3270e
        {
            get { return (bool)this["connect9_tn3270e"]; }
            set { this["connect9_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect9_use_as_default_host
        {
            // Last setting of slot 9, false by default.
            get { return (bool)this["connect9_use_as_default_host"]; }
            set { this["connect9_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_autologin
        {
            // Slot 10 begins, the first with a two-digit prefix, connect10_.
            get { return (bool)this["connect10_autologin"]; }
            set { this["connect10_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect10_autopassword
        {
            get { return (string)this["connect10_autopassword"]; }
            set { this["connect10_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect10_autouser
        {
            get { return (string)this["connect10_autouser"]; }
            set { this["connect10_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_confirm_exit
        {
            get { return (bool)this["connect10_confirm_exit"]; }
            set { this["connect10_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_exit_on_session
        {
            get { return (bool)this["connect10_exit_on_session"]; }
            set { this["connect10_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_inuse
        {
            get { return (bool)this["connect10_inuse"]; }
            set { this["connect10_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect10_ip
        {
            get { return (string)this["connect10_ip"]; }
            set { this["connect10_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect10_luname
        {
            get { return (string)this["connect10_luname"]; }
            set { this["connect10_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect10_name
        {
            get { return (string)this["connect10_name"]; }
            set { this["connect10_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect10_port
        {
            // Slot 10's port: the int 23 until saved.
            get { return (int)this["connect10_port"]; }
            set { this["connect10_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_send_keep_alive
        {
            get { return (bool)this["connect10_send_keep_alive"]; }
            set { this["connect10_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_ssl
        {
            get { return (bool)this["connect10_ssl"]; }
            set { this["connect10_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect10_termtype
        {
            get { return (string)this["connect10_termtype"]; }
            set { this["connect10_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_tn3270e
        {
            get { return (bool)this["connect10_tn3270e"]; }
            set { this["connect10_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect10_use_as_default_host
        {
            // Ends slot 10; false until saved.
            get { return (bool)this["connect10_use_as_default_host"]; }
            set { this["connect10_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_autologin
        {
            // Slot 11 begins under connect11_, with slot 1's defaults.
            get { return (bool)this["connect11_autologin"]; }
            set { this["connect11_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect11_autopassword
        {
            get { return (string)this["connect11_autopassword"]; }
            set { this["connect11_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect11_autouser
        {
            get { return (string)this["connect11_autouser"]; }
            set { this["connect11_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_confirm_exit
        {
            get { return (bool)this["connect11_confirm_exit"]; }
            set { this["connect11_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_exit_on_session
        {
            get { return (bool)this["connect11_exit_on_session"]; }
            set { this["connect11_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_inuse
        {
            get { return (bool)this["connect11_inuse"]; }
            set { this["connect11_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect11_ip
        {
            get { return (string)this["connect11_ip"]; }
            set { this["connect11_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect11_luname
        {
            get { return (string)this["connect11_luname"]; }
            set { this["connect11_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect11_name
        {
            get { return (string)this["connect11_name"]; }
            set { this["connect11_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect11_port
        {
            // Slot 11's port reads 23 until saved.
            get { return (int)this["connect11_port"]; }
            set { this["connect11_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_send_keep_alive
        {
            get { return (bool)this["connect11_send_keep_alive"]; }
            set { this["connect11_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_ssl
        {
            get { return (bool)this["connect11_ssl"]; }
            set { this["connect11_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect11_termtype
        {
            get { return (string)this["connect11_termtype"]; }
            set { this["connect11_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_tn3270e
        {
            get { return (bool)this["connect11_tn3270e"]; }
            set { this["connect11_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect11_use_as_default_host
        {
            // Last setting of slot 11, false by default.
            get { return (bool)this["connect11_use_as_default_host"]; }
            set { this["connect11_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_autologin
        {
            // Slot 12 begins; prefix connect12_.
            get { return (bool)this["connect12_autologin"]; }
            set { this["connect12_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect12_autopassword
        {
            get { return (string)this["connect12_autopassword"]; }
            set { this["connect12_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect12_autouser
        {
            get { return (string)this["connect12_autouser"]; }
            set { this["connect12_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_confirm_exit
        {
            get { return (bool)this["connect12_confirm_exit"]; }
            set { this["connect12_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_exit_on_session
        {
            get { return (bool)this["connect12_exit_on_session"]; }
            set { this["connect12_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_inuse
        {
            get { return (bool)this["connect12_inuse"]; }
            set { this["connect12_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect12_ip
        {
            get { return (string)this["connect12_ip"]; }
            set { this["connect12_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect12_luname
        {
            get { return (string)this["connect12_luname"]; }
            set { this["connect12_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect12_name
        {
            get { return (string)this["connect12_name"]; }
            set { this["connect12_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect12_port
        {
            // Slot 12's port, parsed from "23" when unset.
            get { return (int)this["connect12_port"]; }
            set { this["connect12_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_send_keep_alive
        {
            get { return (bool)this["connect12_send_keep_alive"]; }
            set { this["connect12_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_ssl
        {
            get { return (bool)this["connect12_ssl"]; }
            set { this["connect12_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect12_termtype
        {
            get { return (string)this["connect12_termtype"]; }
            set { this["connect12_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_tn3270e
        {
            get { return (bool)this["connect12_tn3270e"]; }
            set { this["connect12_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect12_use_as_default_host
        {
            // Ends slot 12; false until saved.
            get { return (bool)this["connect12_use_as_default_host"]; }
            set { this["connect12_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_autologin
        {
            // Slot 13 begins, repeating the fifteen settings under connect13_.
            get { return (bool)this["connect13_autologin"]; }
            set { this["connect13_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect13_autopassword
        {
            get { return (string)this["connect13_autopassword"]; }
            set { this["connect13_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect13_autouser
        {
            get { return (string)this["connect13_autouser"]; }
            set { this["connect13_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_confirm_exit
        {
            get { return (bool)this["connect13_confirm_exit"]; }
            set { this["connect13_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_exit_on_session
        {
            get { return (bool)this["connect13_exit_on_session"]; }
            set { this["connect13_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_inuse
        {
            get { return (bool)this["connect13_inuse"]; }
            set { this["connect13_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect13_ip
        {
            get { return (string)this["connect13_ip"]; }
            set { this["connect13_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect13_luname
        {
            get { return (string)this["connect13_luname"]; }
            set { this["connect13_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect13_name
        {
            get { return (string)this["connect13_name"]; }
            set { this["connect13_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect13_port
        {
            // Slot 13's port reads 23 until saved.
            get { return (int)this["connect13_port"]; }
            set { this["connect13_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_send_keep_alive
        {
            get { return (bool)this["connect13_send_keep_alive"]; }
            set { this["connect13_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_ssl
        {
            get { return (bool)this["connect13_ssl"]; }
            set { this["connect13_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect13_termtype
        {
            get { return (string)this["connect13_termtype"]; }
            set { this["connect13_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_tn3270e
        {
            get { return (bool)this["connect13_tn3270e"]; }
            set { this["connect13_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect13_use_as_default_host
        {
            // Last setting of slot 13, false by default.
            get { return (bool)this["connect13_use_as_default_host"]; }
            set { this["connect13_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_autologin
        {
            // Slot 14 begins; keys carry connect14_.
            get { return (bool)this["connect14_autologin"]; }
            set { this["connect14_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect14_autopassword
        {
            get { return (string)this["connect14_autopassword"]; }
            set { this["connect14_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect14_autouser
        {
            get { return (string)this["connect14_autouser"]; }
            set { this["connect14_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_confirm_exit
        {
            get { return (bool)this["connect14_confirm_exit"]; }
            set { this["connect14_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_exit_on_session
        {
            get { return (bool)this["connect14_exit_on_session"]; }
            set { this["connect14_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_inuse
        {
            get { return (bool)this["connect14_inuse"]; }
            set { this["connect14_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect14_ip
        {
            get { return (string)this["connect14_ip"]; }
            set { this["connect14_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect14_luname
        {
            get { return (string)this["connect14_luname"]; }
            set { this["connect14_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect14_name
        {
            get { return (string)this["connect14_name"]; }
            set { this["connect14_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect14_port
        {
            // Slot 14's port: 23 until saved, and 23 again after Reset.
            get { return (int)this["connect14_port"]; }
            set { this["connect14_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_send_keep_alive
        {
            get { return (bool)this["connect14_send_keep_alive"]; }
            set { this["connect14_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_ssl
        {
            get { return (bool)this["connect14_ssl"]; }
            set { this["connect14_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect14_termtype
        {
            get { return (string)this["connect14_termtype"]; }
            set { this["connect14_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_tn3270e
        {
            get { return (bool)this["connect14_tn3270e"]; }
            set { this["connect14_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect14_use_as_default_host
        {
            // Ends slot 14; false until saved.
            get { return (bool)this["connect14_use_as_default_host"]; }
            set { this["connect14_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_autologin
        {
            // Slot 15 begins under connect15_.
            get { return (bool)this["connect15_autologin"]; }
            set { this["connect15_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect15_autopassword
        {
            get { return (string)this["connect15_autopassword"]; }
            set { this["connect15_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect15_autouser
        {
            get { return (string)this["connect15_autouser"]; }
            set { this["connect15_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_confirm_exit
        {
            get { return (bool)this["connect15_confirm_exit"]; }
            set { this["connect15_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_exit_on_session
        {
            get { return (bool)this["connect15_exit_on_session"]; }
            set { this["connect15_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_inuse
        {
            get { return (bool)this["connect15_inuse"]; }
            set { this["connect15_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect15_ip
        {
            get { return (string)this["connect15_ip"]; }
            set { this["connect15_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect15_luname
        {
            get { return (string)this["connect15_luname"]; }
            set { this["connect15_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect15_name
        {
            get { return (string)this["connect15_name"]; }
            set { this["connect15_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect15_port
        {
            // Slot 15's port reads 23 until saved.
            get { return (int)this["connect15_port"]; }
            set { this["connect15_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_send_keep_alive
        {
            get { return (bool)this["connect15_send_keep_alive"]; }
            set { this["connect15_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_ssl
        {
            get { return (bool)this["connect15_ssl"]; }
            set { this["connect15_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect15_termtype
        {
            get { return (string)this["connect15_termtype"]; }
            set { this["connect15_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_tn3270e
        {
            get { return (bool)this["connect15_tn3270e"]; }
            set { this["connect15_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect15_use_as_default_host
        {
            // Last setting of slot 15, false by default.
            get { return (bool)this["connect15_use_as_default_host"]; }
            set { this["connect15_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_autologin
        {
            // Slot 16 begins; same settings and defaults under connect16_.
            get { return (bool)this["connect16_autologin"]; }
            set { this["connect16_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect16_autopassword
        {
            get { return (string)this["connect16_autopassword"]; }
            set { this["connect16_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect16_autouser
        {
            get { return (string)this["connect16_autouser"]; }
            set { this["connect16_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_confirm_exit
        {
            get { return (bool)this["connect16_confirm_exit"]; }
            set { this["connect16_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_exit_on_session
        {
            get { return (bool)this["connect16_exit_on_session"]; }
            set { this["connect16_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_inuse
        {
            get { return (bool)this["connect16_inuse"]; }
            set { this["connect16_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect16_ip
        {
            get { return (string)this["connect16_ip"]; }
            set { this["connect16_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect16_luname
        {
            get { return (string)this["connect16_luname"]; }
            set { this["connect16_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect16_name
        {
            get { return (string)this["connect16_name"]; }
            set { this["connect16_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect16_port
        {
            // Slot 16's port, the int 23 until saved.
            get { return (int)this["connect16_port"]; }
            set { this["connect16_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_send_keep_alive
        {
            get { return (bool)this["connect16_send_keep_alive"]; }
            set { this["connect16_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_ssl
        {
            get { return (bool)this["connect16_ssl"]; }
            set { this["connect16_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect16_termtype
        {
            get { return (string)this["connect16_termtype"]; }
            set { this["connect16_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_tn3270e
        {
            get { return (bool)this["connect16_tn3270e"]; }
            set { this["connect16_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect16_use_as_default_host
        {
            // Ends slot 16; false until saved.
            get { return (bool)this["connect16_use_as_default_host"]; }
            set { this["connect16_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_autologin
        {
            // Slot 17 begins under connect17_.
            get { return (bool)this["connect17_autologin"]; }
            set { this["connect17_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect17_autopassword
        {
            get { return (string)this["connect17_autopassword"]; }
            set { this["connect17_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect17_autouser
        {
            get { return (string)this["connect17_autouser"]; }
            set { this["connect17_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_confirm_exit
        {
            get { return (bool)this["connect17_confirm_exit"]; }
            set { this["connect17_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_exit_on_session
        {
            get { return (bool)this["connect17_exit_on_session"]; }
            set { this["connect17_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_inuse
        {
            get { return (bool)this["connect17_inuse"]; }
            set { this["connect17_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect17_ip
        {
            get { return (string)this["connect17_ip"]; }
            set { this["connect17_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect17_luname
        {
            get { return (string)this["connect17_luname"]; }
            set { this["connect17_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect17_name
        {
            get { return (string)this["connect17_name"]; }
            set { this["connect17_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect17_port
        {
            // Slot 17's port reads 23 until saved.
            get { return (int)this["connect17_port"]; }
            set { this["connect17_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_send_keep_alive
        {
            get { return (bool)this["connect17_send_keep_alive"]; }
            set { this["connect17_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_ssl
        {
            get { return (bool)this["connect17_ssl"]; }
            set { this["connect17_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect17_termtype
        {
            get { return (string)this["connect17_termtype"]; }
            set { this["connect17_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_tn3270e
        {
            get { return (bool)this["connect17_tn3270e"]; }
            set { this["connect17_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect17_use_as_default_host
        {
            // Last setting of slot 17, false by default.
            get { return (bool)this["connect17_use_as_default_host"]; }
            set { this["connect17_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_autologin
        {
            // Slot 18 begins; prefix connect18_.
            get { return (bool)this["connect18_autologin"]; }
            set { this["connect18_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect18_autopassword
        {
            get { return (string)this["connect18_autopassword"]; }
            set { this["connect18_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect18_autouser
        {
            get { return (string)this["connect18_autouser"]; }
            set { this["connect18_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_confirm_exit
        {
            get { return (bool)this["connect18_confirm_exit"]; }
            set { this["connect18_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_exit_on_session
        {
            get { return (bool)this["connect18_exit_on_session"]; }
            set { this["connect18_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_inuse
        {
            get { return (bool)this["connect18_inuse"]; }
            set { this["connect18_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect18_ip
        {
            get { return (string)this["connect18_ip"]; }
            set { this["connect18_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect18_luname
        {
            get { return (string)this["connect18_luname"]; }
            set { this["connect18_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect18_name
        {
            get { return (string)this["connect18_name"]; }
            set { this["connect18_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect18_port
        {
            // Slot 18's port: 23 until saved.
            get { return (int)this["connect18_port"]; }
            set { this["connect18_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_send_keep_alive
        {
            get { return (bool)this["connect18_send_keep_alive"]; }
            set { this["connect18_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_ssl
        {
            get { return (bool)this["connect18_ssl"]; }
            set { this["connect18_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect18_termtype
        {
            get { return (string)this["connect18_termtype"]; }
            set { this["connect18_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_tn3270e
        {
            get { return (bool)this["connect18_tn3270e"]; }
            set { this["connect18_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect18_use_as_default_host
        {
            // Ends slot 18; false until saved.
            get { return (bool)this["connect18_use_as_default_host"]; }
            set { this["connect18_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_autologin
        {
            // Slot 19 begins under connect19_.
            get { return (bool)this["connect19_autologin"]; }
            set { this["connect19_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect19_autopassword
        {
            get { return (string)this["connect19_autopassword"]; }
            set { this["connect19_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect19_autouser
        {
            get { return (string)this["connect19_autouser"]; }
            set { this["connect19_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_confirm_exit
        {
            get { return (bool)this["connect19_confirm_exit"]; }
            set { this["connect19_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_exit_on_session
        {
            get { return (bool)this["connect19_exit_on_session"]; }
            set { this["connect19_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_inuse
        {
            get { return (bool)this["connect19_inuse"]; }
            set { this["connect19_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect19_ip
        {
            get { return (string)this["connect19_ip"]; }
            set { this["connect19_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect19_luname
        {
            get { return (string)this["connect19_luname"]; }
            set { this["connect19_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect19_name
        {
            get { return (string)this["connect19_name"]; }
            set { this["connect19_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect19_port
        {
            // Slot 19's port reads 23 until saved.
            get { return (int)this["connect19_port"]; }
            set { this["connect19_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_send_keep_alive
        {
            get { return (bool)this["connect19_send_keep_alive"]; }
            set { this["connect19_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_ssl
        {
            get { return (bool)this["connect19_ssl"]; }
            set { this["connect19_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect19_termtype
        {
            get { return (string)this["connect19_termtype"]; }
            set { this["connect19_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_tn3270e
        {
            get { return (bool)this["connect19_tn3270e"]; }
            set { this["connect19_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect19_use_as_default_host
        {
            // Last setting of slot 19, false by default.
            get { return (bool)this["connect19_use_as_default_host"]; }
            set { this["connect19_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_autologin
        {
            // Slot 20, the last connection slot, begins under connect20_.
            get { return (bool)this["connect20_autologin"]; }
            set { this["connect20_autologin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect20_autopassword
        {
            get { return (string)this["connect20_autopassword"]; }
            set { this["connect20_autopassword"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect20_autouser
        {
            get { return (string)this["connect20_autouser"]; }
            set { this["connect20_autouser"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_confirm_exit
        {
            get { return (bool)this["connect20_confirm_exit"]; }
            set { this["connect20_confirm_exit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_exit_on_session
        {
            get { return (bool)this["connect20_exit_on_session"]; }
            set { this["connect20_exit_on_session"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_inuse
        {
            get { return (bool)this["connect20_inuse"]; }
            set { this["connect20_inuse"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect20_ip
        {
            get { return (string)this["connect20_ip"]; }
            set { this["connect20_ip"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect20_luname
        {
            get { return (string)this["connect20_luname"]; }
            set { this["connect20_luname"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect20_name
        {
            get { return (string)this["connect20_name"]; }
            set { this["connect20_name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int connect20_port
        {
            // Slot 20's port, parsed from "23" when nothing is saved.
            get { return (int)this["connect20_port"]; }
            set { this["connect20_port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_send_keep_alive
        {
            get { return (bool)this["connect20_send_keep_alive"]; }
            set { this["connect20_send_keep_alive"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_ssl
        {
            get { return (bool)this["connect20_ssl"]; }
            set { this["connect20_ssl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string connect20_termtype
        {
            get { return (string)this["connect20_termtype"]; }
            set { this["connect20_termtype"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_tn3270e
        {
            get { return (bool)this["connect20_tn3270e"]; }
            set { this["connect20_tn3270e"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool connect20_use_as_default_host
        {
            // Final setting of the last slot; false until saved.
            get { return (bool)this["connect20_use_as_default_host"]; }
            set { this["connect20_use_as_default_host"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ESC
        {
            // First key-map setting. Its attribute default is empty, but the constructor replaces
            // it with Messages.EV(), so an unsaved key_ESC reads that value and Reset restores it.
            get { return (string)this["key_ESC"]; }
            set { this["key_ESC"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_backspace
        {
            // The default comes from Messages.EX() through the constructor, not from the empty
            // attribute.
            get { return (string)this["key_backspace"]; }
            set { this["key_backspace"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf1
        {
            // This key has no row in the constructor's list, so its default stays the empty
            // string, and Reset writes the empty string back.
            get { return (string)this["key_cf1"]; }
            set { this["key_cf1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf10
        {
            // No constructor row either, so it reads empty until saved.
            get { return (string)this["key_cf10"]; }
            set { this["key_cf10"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf11
        {
            // Empty by default, like every key_cf setting.
            get { return (string)this["key_cf11"]; }
            set { this["key_cf11"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf12
        {
            // Empty by default; the key_cf settings 1 to 12 all keep the attribute's empty string.
            get { return (string)this["key_cf12"]; }
            set { this["key_cf12"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf2
        {
            // Empty until saved.
            get { return (string)this["key_cf2"]; }
            set { this["key_cf2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf3
        {
            // Empty until saved.
            get { return (string)this["key_cf3"]; }
            set { this["key_cf3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf4
        {
            // Empty until saved.
            get { return (string)this["key_cf4"]; }
            set { this["key_cf4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf5
        {
            // Empty until saved.
            get { return (string)this["key_cf5"]; }
            set { this["key_cf5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf6
        {
            // Empty until saved.
            get { return (string)this["key_cf6"]; }
            set { this["key_cf6"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf7
        {
            // Empty until saved.
            get { return (string)this["key_cf7"]; }
            set { this["key_cf7"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf8
        {
            // Empty until saved.
            get { return (string)this["key_cf8"]; }
            set { this["key_cf8"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_cf9
        {
            // Last key_cf setting by name order; empty until saved.
            get { return (string)this["key_cf9"]; }
            set { this["key_cf9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_down
        {
            // The constructor sets the default to Messages.eC().
            get { return (string)this["key_ctrl_down"]; }
            set { this["key_ctrl_down"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_enter
        {
            // No constructor row: it reads the empty string until saved, unlike key_ctrl_down
            // above.
            get { return (string)this["key_ctrl_enter"]; }
            set { this["key_ctrl_enter"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_left
        {
            // The default is Messages.ec(); the name differs from key_ctrl_down's eC() only in
            // case, and the two are separate calls.
            get { return (string)this["key_ctrl_left"]; }
            set { this["key_ctrl_left"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_p
        {
            // Empty by default, since the constructor's list has no key_ctrl_p row.
            get { return (string)this["key_ctrl_p"]; }
            set { this["key_ctrl_p"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_return
        {
            // Empty by default, whereas key_return gets Messages.Ev().
            get { return (string)this["key_ctrl_return"]; }
            set { this["key_ctrl_return"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_right
        {
            // The default is Messages.eD().
            get { return (string)this["key_ctrl_right"]; }
            set { this["key_ctrl_right"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_ctrl_up
        {
            // The default is Messages.eb().
            get { return (string)this["key_ctrl_up"]; }
            set { this["key_ctrl_up"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_delete
        {
            // The default is Messages.Ew().
            get { return (string)this["key_delete"]; }
            set { this["key_delete"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_down
        {
            // The default is Messages.Ey().
            get { return (string)this["key_down"]; }
            set { this["key_down"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_end
        {
            // The default is Messages.ES().
            get { return (string)this["key_end"]; }
            set { this["key_end"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f1
        {
            // The default is Messages.EC(); F1 to F20 each have their own constructor row.
            get { return (string)this["key_f1"]; }
            set { this["key_f1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f10
        {
            // The default is Messages.Eg().
            get { return (string)this["key_f10"]; }
            set { this["key_f10"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f11
        {
            // The default is Messages.EH().
            get { return (string)this["key_f11"]; }
            set { this["key_f11"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f12
        {
            // The default is Messages.Eh().
            get { return (string)this["key_f12"]; }
            set { this["key_f12"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f13
        {
            // The default is Messages.EI(), the same call that key_sf1 gets.
            get { return (string)this["key_f13"]; }
            set { this["key_f13"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f14
        {
            // The default is Messages.Ei(), shared with key_sf2.
            get { return (string)this["key_f14"]; }
            set { this["key_f14"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f15
        {
            // The default is Messages.EJ(), shared with key_sf3.
            get { return (string)this["key_f15"]; }
            set { this["key_f15"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f16
        {
            // The default is Messages.Ej(), shared with key_sf4.
            get { return (string)this["key_f16"]; }
            set { this["key_f16"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f17
        {
            // The default is Messages.EK(), shared with key_sf5.
            get { return (string)this["key_f17"]; }
            set { this["key_f17"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f18
        {
            // The default is Messages.Ek(), shared with key_sf6.
            get { return (string)this["key_f18"]; }
            set { this["key_f18"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f19
        {
            // The default is Messages.EL(), shared with key_sf7.
            get { return (string)this["key_f19"]; }
            set { this["key_f19"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f2
        {
            // The default is Messages.Ec().
            get { return (string)this["key_f2"]; }
            set { this["key_f2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f20
        {
            // The default is Messages.El(), shared with key_sf8.
            get { return (string)this["key_f20"]; }
            set { this["key_f20"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f3
        {
            // The default is Messages.ED().
            get { return (string)this["key_f3"]; }
            set { this["key_f3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f4
        {
            // The default is Messages.Ed().
            get { return (string)this["key_f4"]; }
            set { this["key_f4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f5
        {
            // The default is Messages.EE().
            get { return (string)this["key_f5"]; }
            set { this["key_f5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f6
        {
            // The default is Messages.Ee().
            get { return (string)this["key_f6"]; }
            set { this["key_f6"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f7
        {
            // The default is Messages.EF().
            get { return (string)this["key_f7"]; }
            set { this["key_f7"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f8
        {
            // The default is Messages.Ef().
            get { return (string)this["key_f8"]; }
            set { this["key_f8"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_f9
        {
            // The default is Messages.EG().
            get { return (string)this["key_f9"]; }
            set { this["key_f9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_home
        {
            // The default is Messages.eh().
            get { return (string)this["key_home"]; }
            set { this["key_home"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_insert
        {
            // The default is Messages.EP().
            get { return (string)this["key_insert"]; }
            set { this["key_insert"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_keypad_div
        {
            // No constructor row, so it stays empty until saved.
            get { return (string)this["key_keypad_div"]; }
            set { this["key_keypad_div"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_keypad_enter
        {
            // The default is Messages.Ev(), which key_return and key_right_ctrl also get, so all
            // three start with the same value.
            get { return (string)this["key_keypad_enter"]; }
            set { this["key_keypad_enter"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_keypad_minus
        {
            // The default is Messages.eB(), the same as key_shift_tab.
            get { return (string)this["key_keypad_minus"]; }
            set { this["key_keypad_minus"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_keypad_mul
        {
            // Empty by default; key_keypad_plus and key_keypad_minus get values, but this one does
            // not.
            get { return (string)this["key_keypad_mul"]; }
            set { this["key_keypad_mul"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_keypad_plus
        {
            // The default is Messages.ea(), the same as key_tab.
            get { return (string)this["key_keypad_plus"]; }
            set { this["key_keypad_plus"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_left
        {
            // The default is Messages.Ez().
            get { return (string)this["key_left"]; }
            set { this["key_left"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_left_ctrl
        {
            // Empty by default, while key_right_ctrl gets Messages.Ev().
            get { return (string)this["key_left_ctrl"]; }
            set { this["key_left_ctrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_new
        {
            // No constructor row; it reads empty until saved.
            get { return (string)this["key_new"]; }
            set { this["key_new"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_pause
        {
            // No constructor row; it reads empty until saved.
            get { return (string)this["key_pause"]; }
            set { this["key_pause"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_pgdn
        {
            // Empty by default.
            get { return (string)this["key_pgdn"]; }
            set { this["key_pgdn"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_pgup
        {
            // Empty by default.
            get { return (string)this["key_pgup"]; }
            set { this["key_pgup"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_print
        {
            // The default is Messages.eA().
            get { return (string)this["key_print"]; }
            set { this["key_print"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_return
        {
            // The default is Messages.Ev(), shared with key_keypad_enter and key_right_ctrl.
            get { return (string)this["key_return"]; }
            set { this["key_return"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_right
        {
            // The default is Messages.EZ().
            get { return (string)this["key_right"]; }
            set { this["key_right"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_right_ctrl
        {
            // The default is Messages.Ev(), the third key given that call.
            get { return (string)this["key_right_ctrl"]; }
            set { this["key_right_ctrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf1
        {
            // The key_scf settings have no constructor rows, so all twelve stay empty until saved.
            get { return (string)this["key_scf1"]; }
            set { this["key_scf1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf10
        {
            // Empty until saved.
            get { return (string)this["key_scf10"]; }
            set { this["key_scf10"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf11
        {
            // Empty until saved.
            get { return (string)this["key_scf11"]; }
            set { this["key_scf11"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf12
        {
            // Empty until saved.
            get { return (string)this["key_scf12"]; }
            set { this["key_scf12"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf2
        {
            // Empty until saved.
            get { return (string)this["key_scf2"]; }
            set { this["key_scf2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf3
        {
            // Empty until saved.
            get { return (string)this["key_scf3"]; }
            set { this["key_scf3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf4
        {
            // Empty until saved.
            get { return (string)this["key_scf4"]; }
            set { this["key_scf4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf5
        {
            // Empty until saved.
            get { return (string)this["key_scf5"]; }
            set { this["key_scf5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf6
        {
            // Empty until saved.
            get { return (string)this["key_scf6"]; }
            set { this["key_scf6"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf7
        {
            // Empty until saved.
            get { return (string)this["key_scf7"]; }
            set { this["key_scf7"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf8
        {
            // Empty until saved.
            get { return (string)this["key_scf8"]; }
            set { this["key_scf8"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scf9
        {
            // Last key_scf setting by name order; empty until saved.
            get { return (string)this["key_scf9"]; }
            set { this["key_scf9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_scroll
        {
            // No constructor row, so it stays empty until saved.
            get { return (string)this["key_scroll"]; }
            set { this["key_scroll"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf1
        {
            // The default is Messages.EI(), so an unsaved key_sf1 reads the same as an unsaved
            // key_f13.
            get { return (string)this["key_sf1"]; }
            set { this["key_sf1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf10
        {
            // The default is Messages.Em(), one of four key_sf settings, 9 to 12, whose calls no
            // other key shares.
            get { return (string)this["key_sf10"]; }
            set { this["key_sf10"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf11
        {
            // The default is Messages.EN().
            get { return (string)this["key_sf11"]; }
            set { this["key_sf11"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf12
        {
            // The default is Messages.En().
            get { return (string)this["key_sf12"]; }
            set { this["key_sf12"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf2
        {
            // The default is Messages.Ei(), as for key_f14.
            get { return (string)this["key_sf2"]; }
            set { this["key_sf2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf3
        {
            // The default is Messages.EJ(), as for key_f15.
            get { return (string)this["key_sf3"]; }
            set { this["key_sf3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf4
        {
            // The default is Messages.Ej(), as for key_f16.
            get { return (string)this["key_sf4"]; }
            set { this["key_sf4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf5
        {
            // The default is Messages.EK(), as for key_f17.
            get { return (string)this["key_sf5"]; }
            set { this["key_sf5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf6
        {
            // The default is Messages.Ek(), as for key_f18.
            get { return (string)this["key_sf6"]; }
            set { this["key_sf6"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf7
        {
            // The default is Messages.EL(), as for key_f19.
            get { return (string)this["key_sf7"]; }
            set { this["key_sf7"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf8
        {
            // The default is Messages.El(), as for key_f20.
            get { return (string)this["key_sf8"]; }
            set { this["key_sf8"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_sf9
        {
            // The default is Messages.EM().
            get { return (string)this["key_sf9"]; }
            set { this["key_sf9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_ESC
        {
            // The default is Messages.Et(), a different call from key_ESC's EV().
            get { return (string)this["key_shift_ESC"]; }
            set { this["key_shift_ESC"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_down
        {
            // The default is Messages.eG().
            get { return (string)this["key_shift_down"]; }
            set { this["key_shift_down"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_enter
        {
            // Empty by default, while key_shift_return gets Messages.EW().
            get { return (string)this["key_shift_enter"]; }
            set { this["key_shift_enter"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_left
        {
            // The default is Messages.eg().
            get { return (string)this["key_shift_left"]; }
            set { this["key_shift_left"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_return
        {
            // The default is Messages.EW().
            get { return (string)this["key_shift_return"]; }
            set { this["key_shift_return"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_right
        {
            // The default is Messages.eH().
            get { return (string)this["key_shift_right"]; }
            set { this["key_shift_right"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_tab
        {
            // The default is Messages.eB(), shared with key_keypad_minus.
            get { return (string)this["key_shift_tab"]; }
            set { this["key_shift_tab"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_shift_up
        {
            // The default is Messages.ef().
            get { return (string)this["key_shift_up"]; }
            set { this["key_shift_up"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_tab
        {
            // The default is Messages.ea(), shared with key_keypad_plus.
            get { return (string)this["key_tab"]; }
            set { this["key_tab"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key_up
        {
            // Last key-map setting; the default is Messages.EY().
            get { return (string)this["key_up"]; }
            set { this["key_up"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip0
        {
            // First of forty toolbar settings, numbered 0 to 39. The constructor gives 0 to 29
            // defaults from Messages; this one gets Messages.DH().
            get { return (string)this["toolstrip0"]; }
            set { this["toolstrip0"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip1
        {
            // The default is Messages.Dh().
            get { return (string)this["toolstrip1"]; }
            set { this["toolstrip1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip2
        {
            // The default is Messages.dD().
            get { return (string)this["toolstrip2"]; }
            set { this["toolstrip2"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip3
        {
            // The default is Messages.DI().
            get { return (string)this["toolstrip3"]; }
            set { this["toolstrip3"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip4
        {
            // The default is Messages.DJ().
            get { return (string)this["toolstrip4"]; }
            set { this["toolstrip4"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip5
        {
            // The default is Messages.Di().
            get { return (string)this["toolstrip5"]; }
            set { this["toolstrip5"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip6
        {
            // The default is Messages.dd().
            get { return (string)this["toolstrip6"]; }
            set { this["toolstrip6"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip7
        {
            // The default is Messages.Dj().
            get { return (string)this["toolstrip7"]; }
            set { this["toolstrip7"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip8
        {
            // The default is Messages.DK().
            get { return (string)this["toolstrip8"]; }
            set { this["toolstrip8"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip9
        {
            // The default is Messages.dE().
            get { return (string)this["toolstrip9"]; }
            set { this["toolstrip9"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip10
        {
            // The default is Messages.DL().
            get { return (string)this["toolstrip10"]; }
            set { this["toolstrip10"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip11
        {
            // The default is Messages.Dl().
            get { return (string)this["toolstrip11"]; }
            set { this["toolstrip11"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip12
        {
            // The default is Messages.DM().
            get { return (string)this["toolstrip12"]; }
            set { this["toolstrip12"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip13
        {
            // The default is Messages.Dm().
            get { return (string)this["toolstrip13"]; }
            set { this["toolstrip13"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip14
        {
            // The default is Messages.DN().
            get { return (string)this["toolstrip14"]; }
            set { this["toolstrip14"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip15
        {
            // The default is Messages.Dn().
            get { return (string)this["toolstrip15"]; }
            set { this["toolstrip15"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip16
        {
            // The default is Messages.DO().
            get { return (string)this["toolstrip16"]; }
            set { this["toolstrip16"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip17
        {
            // The default is Messages.Do().
            get { return (string)this["toolstrip17"]; }
            set { this["toolstrip17"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip18
        {
            // The default is Messages.DP().
            get { return (string)this["toolstrip18"]; }
            set { this["toolstrip18"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip19
        {
            // The default is Messages.Dp().
            get { return (string)this["toolstrip19"]; }
            set { this["toolstrip19"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip20
        {
            // The default is Messages.DQ().
            get { return (string)this["toolstrip20"]; }
            set { this["toolstrip20"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip21
        {
            // The default is Messages.Dq().
            get { return (string)this["toolstrip21"]; }
            set { this["toolstrip21"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip22
        {
            // The default is Messages.de().
            get { return (string)this["toolstrip22"]; }
            set { this["toolstrip22"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip23
        {
            // The default is Messages.Dx().
            get { return (string)this["toolstrip23"]; }
            set { this["toolstrip23"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip24
        {
            // The default is Messages.DY().
            get { return (string)this["toolstrip24"]; }
            set { this["toolstrip24"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip25
        {
            // The default is Messages.da().
            get { return (string)this["toolstrip25"]; }
            set { this["toolstrip25"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip26
        {
            // The default is Messages.db().
            get { return (string)this["toolstrip26"]; }
            set { this["toolstrip26"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip27
        {
            // The default is Messages.dC().
            get { return (string)this["toolstrip27"]; }
            set { this["toolstrip27"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip28
        {
            // The default is Messages.dF().
            get { return (string)this["toolstrip28"]; }
            set { this["toolstrip28"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip29
        {
            // Last toolbar setting with a constructor row; the default is Messages.Dk().
            get { return (string)this["toolstrip29"]; }
            set { this["toolstrip29"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip30
        {
            // First toolbar setting without a constructor row: toolstrip30 to toolstrip39 read the
            // empty string until saved, and Reset writes the empty string back.
            get { return (string)this["toolstrip30"]; }
            set { this["toolstrip30"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip31
        {
            // Empty until saved.
            get { return (string)this["toolstrip31"]; }
            set { this["toolstrip31"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip32
        {
            // Empty until saved.
            get { return (string)this["toolstrip32"]; }
            set { this["toolstrip32"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip33
        {
            // Empty until saved.
            get { return (string)this["toolstrip33"]; }
            set { this["toolstrip33"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip34
        {
            // Empty until saved.
            get { return (string)this["toolstrip34"]; }
            set { this["toolstrip34"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip35
        {
            // Empty until saved.
            get { return (string)this["toolstrip35"]; }
            set { this["toolstrip35"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip36
        {
            // Empty until saved.
            get { return (string)this["toolstrip36"]; }
            set { this["toolstrip36"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip37
        {
            // Empty until saved.
            get { return (string)this["toolstrip37"]; }
            set { this["toolstrip37"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip38
        {
            // Empty until saved.
            get { return (string)this["toolstrip38"]; }
            set { this["toolstrip38"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string toolstrip39
        {
            // Last of the forty toolbar settings; empty until saved.
            get { return (string)this["toolstrip39"]; }
            set { this["toolstrip39"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public System.Drawing.Point MainFormLocation
        {
            // The attribute text "100, 100" is turned into a Point by its converter, giving X 100
            // and Y 100; Reset does the same parse in the invariant culture.
            get { return (System.Drawing.Point)this["MainFormLocation"]; }
            // Stores the Point in memory only; it persists after the next Save.
            set { this["MainFormLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("800, 600")]
        public System.Drawing.Size MainFormSize
        {
            // "800, 600" parses to a Size 800 wide and 600 high.
            get { return (System.Drawing.Size)this["MainFormSize"]; }
            set { this["MainFormSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public System.Windows.Forms.FormWindowState MainFormWindowState
        {
            // The enum name "Normal" is converted to FormWindowState.Normal; the cast needs the
            // boxed enum, not a plain int.
            get { return (System.Windows.Forms.FormWindowState)this["MainFormWindowState"]; }
            set { this["MainFormWindowState"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired
        {
            // Starts true when no value is saved; nothing in this class sets it false, and Reset
            // puts it back to true.
            get { return (bool)this["UpgradeRequired"]; }
            set { this["UpgradeRequired"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string codepage
        {
            // String, empty by default.
            get { return (string)this["codepage"]; }
            set { this["codepage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public System.Drawing.Color color_bg
        {
            // The named color "Black", converted by the color converter.
            get { return (System.Drawing.Color)this["color_bg"]; }
            set { this["color_bg"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DodgerBlue")]
        public System.Drawing.Color color_blue
        {
            // The named color DodgerBlue until saved.
            get { return (System.Drawing.Color)this["color_blue"]; }
            set { this["color_blue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        public System.Drawing.Color color_cursor
        {
            // Lime until saved, the same default as color_green.
            get { return (System.Drawing.Color)this["color_cursor"]; }
            set { this["color_cursor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DimGray")]
        public System.Drawing.Color color_field
        {
            // DimGray until saved.
            get { return (System.Drawing.Color)this["color_field"]; }
            set { this["color_field"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        public System.Drawing.Color color_green
        {
            // Lime until saved, the same as color_cursor.
            get { return (System.Drawing.Color)this["color_green"]; }
            set { this["color_green"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Magenta")]
        public System.Drawing.Color color_pink
        {
            // Magenta until saved.
            get { return (System.Drawing.Color)this["color_pink"]; }
            set { this["color_pink"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public System.Drawing.Color color_red
        {
            // Red until saved.
            get { return (System.Drawing.Color)this["color_red"]; }
            set { this["color_red"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public System.Drawing.Color color_select
        {
            // Gray until saved, a lighter gray than the DimGray of color_field.
            get { return (System.Drawing.Color)this["color_select"]; }
            set { this["color_select"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cyan")]
        public System.Drawing.Color color_turquoise
        {
            // Cyan until saved.
            get { return (System.Drawing.Color)this["color_turquoise"]; }
            set { this["color_turquoise"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public System.Drawing.Color color_white
        {
            // White until saved.
            get { return (System.Drawing.Color)this["color_white"]; }
            set { this["color_white"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        public System.Drawing.Color color_yellow
        {
            // Yellow until saved.
            get { return (System.Drawing.Color)this["color_yellow"]; }
            set { this["color_yellow"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string company
        {
            // String, empty by default.
            get { return (string)this["company"]; }
            set { this["company"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string company_new
        {
            // String, empty by default, separate from company above.
            get { return (string)this["company_new"]; }
            set { this["company_new"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool crosshair
        {
            // Bool, false until saved.
            get { return (bool)this["crosshair"]; }
            set { this["crosshair"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool delswap
        {
            // Bool, false until saved.
            get { return (bool)this["delswap"]; }
            set { this["delswap"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool eu_separator
        {
            // Bool, false until saved.
            get { return (bool)this["eu_separator"]; }
            set { this["eu_separator"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Courier New, 10pt")]
        public System.Drawing.Font font_print
        {
            // The Font parsed from "Courier New, 10pt"; font_screen has the same default text, and
            // each is parsed separately.
            get { return (System.Drawing.Font)this["font_print"]; }
            set { this["font_print"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Courier New, 10pt")]
        public System.Drawing.Font font_screen
        {
            // The Font parsed from "Courier New, 10pt", as for font_print.
            get { return (System.Drawing.Font)this["font_screen"]; }
            set { this["font_screen"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool hotspots
        {
            // Bool, false until saved.
            get { return (bool)this["hotspots"]; }
            set { this["hotspots"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string indfile_IBM
        {
            // String, empty by default.
            get { return (string)this["indfile_IBM"]; }
            set { this["indfile_IBM"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool indfile_append
        {
            // Bool, false until saved.
            get { return (bool)this["indfile_append"]; }
            set { this["indfile_append"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool indfile_crlf
        {
            // Bool, false until saved.
            get { return (bool)this["indfile_crlf"]; }
            set { this["indfile_crlf"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string indfile_dataset
        {
            // String, empty by default.
            get { return (string)this["indfile_dataset"]; }
            set { this["indfile_dataset"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string indfile_filepath
        {
            // String, empty by default.
            get { return (string)this["indfile_filepath"]; }
            set { this["indfile_filepath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool indfile_textmode
        {
            // Bool, false until saved.
            get { return (bool)this["indfile_textmode"]; }
            set { this["indfile_textmode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string key
        {
            // String, empty by default; the name is the single word key, distinct from the key_
            // settings.
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string keyevent
        {
            // String, empty by default.
            get { return (string)this["keyevent"]; }
            set { this["keyevent"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string logfilename
        {
            // String, empty by default.
            get { return (string)this["logfilename"]; }
            set { this["logfilename"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool logtraffic
        {
            // Bool, false until saved.
            get { return (bool)this["logtraffic"]; }
            set { this["logtraffic"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public byte mouse_doubleclick
        {
            // A byte, so only 0 to 255 fit. The unboxing cast needs a stored byte: the byte
            // converter and the byte setter both give one, and "1" parses to 1.
            get { return (byte)this["mouse_doubleclick"]; }
            set { this["mouse_doubleclick"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool numericcheck
        {
            // Bool, false until saved.
            get { return (bool)this["numericcheck"]; }
            set { this["numericcheck"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool p_landscape
        {
            // Bool, false until saved.
            get { return (bool)this["p_landscape"]; }
            set { this["p_landscape"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float p_left_margin
        {
            // A float parsed from "1" to 1.0; the cast needs a boxed Single, which the float
            // converter and the float setter supply.
            get { return (float)this["p_left_margin"]; }
            set { this["p_left_margin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string p_printername
        {
            // String, empty by default.
            get { return (string)this["p_printername"]; }
            set { this["p_printername"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool p_showprintdialog
        {
            // Bool, false until saved.
            get { return (bool)this["p_showprintdialog"]; }
            set { this["p_showprintdialog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float p_top_margin
        {
            // A float, 1.0 until saved, the same as p_left_margin.
            get { return (float)this["p_top_margin"]; }
            set { this["p_top_margin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool param_bell
        {
            // Bool, false until saved.
            get { return (bool)this["param_bell"]; }
            set { this["param_bell"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool param_blink_cursor
        {
            // Bool, false until saved.
            get { return (bool)this["param_blink_cursor"]; }
            set { this["param_blink_cursor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int param_cursor_type
        {
            // An int, 0 until saved.
            get { return (int)this["param_cursor_type"]; }
            set { this["param_cursor_type"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("28591")]
        public int param_encoding
        {
            // An int parsed from "28591" when nothing is saved; Reset parses the same text again.
            get { return (int)this["param_encoding"]; }
            set { this["param_encoding"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool param_fixed_width
        {
            // Bool, false until saved.
            get { return (bool)this["param_fixed_width"]; }
            set { this["param_fixed_width"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool param_statusStrip1
        {
            // One of the two bools here that default to true, the other being param_toolStrip1;
            // Reset sets it true.
            get { return (bool)this["param_statusStrip1"]; }
            set { this["param_statusStrip1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool param_text_to_cursor
        {
            // Bool, false until saved.
            get { return (bool)this["param_text_to_cursor"]; }
            set { this["param_text_to_cursor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool param_toolStrip1
        {
            // Defaults to true, like param_statusStrip1.
            get { return (bool)this["param_toolStrip1"]; }
            set { this["param_toolStrip1"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool param_use_c_and_v
        {
            // Bool, false until saved.
            get { return (bool)this["param_use_c_and_v"]; }
            set { this["param_use_c_and_v"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool param_wheel
        {
            // Bool, false until saved.
            get { return (bool)this["param_wheel"]; }
            set { this["param_wheel"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool paste_csv
        {
            // Bool, false until saved.
            get { return (bool)this["paste_csv"]; }
            set { this["paste_csv"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string printheader
        {
            // String, empty by default.
            get { return (string)this["printheader"]; }
            set { this["printheader"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool proxy_crlf
        {
            // Bool, false until saved.
            get { return (bool)this["proxy_crlf"]; }
            set { this["proxy_crlf"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int scriptno
        {
            // An int that starts at 1 rather than 0 when nothing is saved.
            get { return (int)this["scriptno"]; }
            set { this["scriptno"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool shift_arrow_mode
        {
            // Bool, false until saved.
            get { return (bool)this["shift_arrow_mode"]; }
            set { this["shift_arrow_mode"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool show_fields
        {
            // Bool, false until saved.
            get { return (bool)this["show_fields"]; }
            set { this["show_fields"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool typeahead
        {
            // Last declared setting; a bool, false until saved.
            get { return (bool)this["typeahead"]; }
            set { this["typeahead"] = value; }
        }

    }
}
