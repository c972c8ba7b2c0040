/*
 * A settings window that mirrors three values from an XML settings file: a text style name, a line
 * style name and a mode flag. The constructor reads them into the two text boxes and the radio
 * pair, and the Save button's handler writes the current control values back.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using App.Strings;
namespace App.Forms
{
    public partial class SettingsForm : Form
    {
        string version = string.Empty;
        string path = string.Empty;
        public SettingsForm()
        {
            InitializeComponent();

            string textStyleName = String.Empty;
            string lineStyleName = String.Empty;
            string functionValue = String.Empty;

            XmlDocument doc = new XmlDocument();
            doc.Load(StringTable.SettingsLoadPath());

            // If the root or any of these child elements is missing, the XmlNode indexer returns
            // null and reading InnerText throws, so the form fails to construct.
            textStyleName = doc[StringTable.RootElementName()][StringTable.TextStyleElementName()].InnerText;
            lineStyleName = doc[StringTable.RootElementName()][StringTable.LineStyleElementName()].InnerText;
            functionValue = doc[StringTable.RootElementName()][StringTable.ModeElementName()].InnerText;

            textBox1_TextStyleName.Text = textStyleName;
            textBox1_LineStyleName.Text = lineStyleName;

            // Any mode text other than the enabled value, including an empty one, selects the
            // all-views option.
            if (functionValue == StringTable.ModeEnabledValue())
                radioButtonCurrentViewOnly.Checked = true;
            else
                radioButtonAllViews.Checked = true;
        }

        public void OnClickEvent(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            // The file is reloaded rather than kept from the constructor, and only these three
            // elements are overwritten, so other content in it is preserved on save.
            doc.Load(StringTable.SettingsLoadPath());

            doc[StringTable.RootElementName()][StringTable.TextStyleElementName()].InnerText = textBox1_TextStyleName.Text;
            doc[StringTable.RootElementName()][StringTable.LineStyleElementName()].InnerText = textBox1_LineStyleName.Text;

            var functionElement = doc[StringTable.RootElementName()][StringTable.ModeElementName()];

            if (radioButtonCurrentViewOnly.Checked) 
                functionElement.InnerText = StringTable.ModeEnabledValue();
            else
                functionElement.InnerText = StringTable.ModeDisabledValue();
            
            // The save path is separate from the load path; the form reads from the load path the
            // next time it opens.
            doc.Save(StringTable.SettingsSavePath());

        }

    }

}
