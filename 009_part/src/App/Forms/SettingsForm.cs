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

            string tbStr = String.Empty;
            string tb2Str = String.Empty;
            string rbStr = String.Empty;

            XmlDocument doc = new XmlDocument();
            doc.Load(StringTable.SettingsLoadPath());

            tbStr = doc[StringTable.RootElementName()][StringTable.TextStyleElementName()].InnerText;
            tb2Str = doc[StringTable.RootElementName()][StringTable.LineStyleElementName()].InnerText;
            rbStr = doc[StringTable.RootElementName()][StringTable.ModeElementName()].InnerText;

            tbNaviswork.Text = tbStr;
            tbProgData.Text = tb2Str;

            if (rbStr == StringTable.ModeEnabledValue())
                rbYes.Checked = true;
            else
                rbNo.Checked = true;
        }

        public void OnClickEvent(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(StringTable.SettingsLoadPath());

            doc[StringTable.RootElementName()][StringTable.TextStyleElementName()].InnerText = tbNaviswork.Text;
            doc[StringTable.RootElementName()][StringTable.LineStyleElementName()].InnerText = tbProgData.Text;

            var attributeValue = doc[StringTable.RootElementName()][StringTable.ModeElementName()];

            if (rbYes.Checked) 
                attributeValue.InnerText = StringTable.ModeEnabledValue();
            else
                attributeValue.InnerText = StringTable.ModeDisabledValue();
            
            doc.Save(StringTable.SettingsSavePath());

        }

    }

}
