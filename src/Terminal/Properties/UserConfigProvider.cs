/*
 * Reads and writes string settings in the user-level config file that ConfigurationManager opens
 * for this executable, with one ClientSettingsSection per settings group name under the
 * userSettings group. Every read and save opens that file afresh through Open, so nothing is
 * cached between calls. GetPropertyValues only reads, while SetPropertyValues creates the group,
 * section and entries it needs and then saves.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;

namespace tn3270.Properties
{
    /// <summary>
    /// Keeps the settings in the per-user config file that ConfigurationManager names for this
    /// program, the same file Import, Export, Details and the config switches copy. (Mono's own
    /// settings provider keeps them in another file.)
    /// </summary>
    internal sealed class UserConfigProvider : SettingsProvider, IApplicationSettingsProvider
    {
        private const string Group = "userSettings";

        public override string ApplicationName
        {
            get { return System.Windows.Forms.Application.ProductName; }
            // Assignments are ignored; the name always comes from the Windows Forms product name.
            set { }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            // The name passed in is ignored, so the provider always registers under a fixed name.
            base.Initialize("UserConfigProvider", config);
        }

        private static Configuration Open()
        {
            // This level opens the local per-user file, which is the file Save writes and Reset
            // deletes.
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        }

        private static ClientSettingsSection Section(Configuration config, string name, bool create)
        {
            ConfigurationSectionGroup group = config.GetSectionGroup(Group);
            // With create false, a missing group or section yields null, which GetPropertyValues
            // treats as no stored values.
            if (group == null)
            {
                if (!create)
                    return null;
                group = new UserSettingsGroup();
                config.SectionGroups.Add(Group, group);
            }
            ClientSettingsSection section = group.Sections[name] as ClientSettingsSection;
            if (section == null && create)
            {
                section = new ClientSettingsSection();
                // Lets the per-user file define this section; a section that cannot be defined at
                // user level could not be declared there.
                section.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                section.SectionInformation.RequirePermission = false;
                group.Sections.Add(name, section);
            }
            return section;
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            ClientSettingsSection section = Section(Open(), (string)context["GroupName"], false);
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in properties)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                SettingElement stored = section == null ? null : section.Settings.Get(property.Name);
                // A missing section or entry falls back to the property's declared default.
                value.SerializedValue = stored != null ? Text(stored.Value.ValueXml) : property.DefaultValue;
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// The stored text. An empty value comes back from the file as the line break and indent
        /// the file was laid out with, which is no value.
        /// </summary>
        private static string Text(XmlNode value)
        {
            // For example "\n      " becomes "", while "   " with no line break is kept as three
            // spaces.
            string text = value.InnerText;
            return text.Trim().Length == 0 && text.Contains("\n") ? "" : text;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            Configuration config = Open();
            ClientSettingsSection section = Section(config, (string)context["GroupName"], true);
            foreach (SettingsPropertyValue value in values)
            {
                // Every value passed is written, whether it changed or not; a name not yet stored
                // gets a new String entry.
                SettingElement stored = section.Settings.Get(value.Name);
                if (stored == null)
                {
                    stored = new SettingElement(value.Name, SettingsSerializeAs.String);
                    section.Settings.Add(stored);
                }
                XmlElement xml = new XmlDocument().CreateElement("value");
                // Only string serialized values are kept; null or any other type is written as an
                // empty element.
                xml.InnerText = value.SerializedValue as string ?? "";
                stored.Value.ValueXml = xml;
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            return null;
        }

        public void Reset(SettingsContext context)
        {
            // Deleting the file drops the settings of every group at once, not only the context's
            // group, and the next read returns defaults.
            string file = Open().FilePath;
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>One file serves every version, so there is nothing to carry over.</summary>
        public void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
        }
    }
}
