/*
 * Three attributes replace a property's fixed description, display name and category with text
 * taken from the current language file. Each one stores its key and opens an inifiles object on
 * PublicDefine.CurrentlyLanguage when the attribute is constructed. Later it calls IniReadValue on
 * the "SR" section with that key whenever the text is requested.
 */
using System.ComponentModel;
using velveRex.Class;

namespace Class
{
    /// <summary>
    /// 从语言文件读取属性描述
    /// </summary>
    public class SRDescriptionAttribute : DescriptionAttribute
    {
        private string DescriptionKey = "";
        private inifiles languageFile = null;

        public SRDescriptionAttribute(string descriptionKey)
        {
            DescriptionKey = descriptionKey;
            languageFile = new inifiles(PublicDefine.CurrentlyLanguage);
        }

        public override string Description
        {
            // The base description, which the parameterless base constructor leaves at its
            // default, is passed as the third argument.
            get { return languageFile.IniReadValue("SR", DescriptionKey, base.Description); }
        }
    }

    /// <summary>
    /// 从语言文件读取属性显示名
    /// </summary>
    public class SRDisplayNameAttribute : DisplayNameAttribute
    {
        private string DisplayKey = "";
        private inifiles languageFile = null;

        public SRDisplayNameAttribute(string displaykey)
        {
            DisplayKey = displaykey;
            languageFile = new inifiles(PublicDefine.CurrentlyLanguage);
        }

        public override string DisplayName
        {
            get { return languageFile.IniReadValue("SR", DisplayKey, base.DisplayName); }
        }
    }

    /// <summary>
    /// 从语言文件读取属性分类
    /// </summary>
    public class SRCategoryAttribute : CategoryAttribute
    {
        private string DisplayKey = "";
        private inifiles languageFile = null;

        public SRCategoryAttribute(string category)
        {
            DisplayKey = category;
            languageFile = new inifiles(PublicDefine.CurrentlyLanguage);
        }

        protected override string GetLocalizedString(string value)
        {
            // The value argument is not used; the key itself is passed as the third argument,
            // where the other two attributes pass their base text.
            return languageFile.IniReadValue("SR", DisplayKey, DisplayKey);
        }
    }
}
