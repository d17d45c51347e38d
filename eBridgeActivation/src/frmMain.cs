/*
 * Runs the main license activation window. On construction it relabels the controls from a
 * per-language strings.dtd file, rebuilds the product list from license entries stored under the
 * LocalMachine registry and shows the first product's details. Each activation or deactivation
 * handler builds a fresh ProductLicensing object from currentDetails, loads the license file,
 * copies licensee data into it through setMemberVars, runs one online or offline step and disposes
 * it; several of them then call formatProductList to reread every product. Row i of lvProducts and
 * allDetails[i] are kept in step, and currentDetails is the entry that the handlers and the
 * serial-number checks act on. Status and error text goes to lblMsg, looked up by key through
 * getLocalisedString with an English fallback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProductLicensingLibrary;
using Microsoft.Win32;
using System.Threading;
using System.IO;
using System.Net.NetworkInformation;

namespace eBridgeActivation
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Shared ProductLicensing instance. Every handler and formatProductList assigns a new one
        /// here before using it. setMemberVars and processLicenseDetails read this field instead of
        /// taking a parameter, so they must only run after the caller has created and loaded the
        /// instance for the right product.
        /// </summary>
        private ProductLicensing pl;
        /// <summary>
        /// Holds one LicDetails per row of lvProducts, in the same order. formatProductList clears
        /// and refills it, and loadLicenseDetails indexes it with the list row index.
        /// </summary>
        private List<LicDetails> allDetails = new List<LicDetails>();
        /// <summary>
        /// The product the form is showing. It starts as an empty LicDetails so handlers and
        /// validateSerialNumber can read it before any product exists. loadLicenseDetails replaces
        /// it on selection, and formatProductList also points it at each product in turn while it
        /// builds the rows.
        /// </summary>
        private LicDetails currentDetails = new LicDetails();
        /// <summary>
        /// Created once with the form, so every click on the configuration button shows this same
        /// settings window and keeps its state between openings.
        /// </summary>
        private ConfigurationSettings configSettings = new ConfigurationSettings();

        /// <summary>
        /// The order matters. The controls must exist before parseDtdFileToLocalise writes their
        /// texts, and the list must be filled before a row can be selected. Selecting row 0 raises
        /// lvProducts_SelectedIndexChanged, which loads that product into the Site Details fields
        /// and clears lblMsg.
        /// </summary>
        public frmMain()
        {
            try
            {
                InitializeComponent();
                parseDtdFileToLocalise();      //Read dtd file

                formatProductList();

                if (lvProducts.Items.Count > 0)
                {
                    lvProducts.Items[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                // A failure is only shown in a message box. The form still opens with whatever had
                // been set up before the exception.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the texts of the toolbar buttons, list columns and Site Details labels with
        /// values from strings.dtd in a language folder. If the folder or the file is missing,
        /// nothing changes and the texts set by InitializeComponent stay. Each key test below runs
        /// against every line, because they are separate ifs rather than else-ifs. So one line can
        /// update more than one control, and a later matching line overwrites an earlier one.
        /// </summary>
        private void parseDtdFileToLocalise()
        {
            try
            {
                regUtil rg = new regUtil();

                RegistryKey regLM = Registry.LocalMachine;
                string Path = @"SOFTWARE\e-BRIDGE\Licensing\Settings";
                string Key = "Language";
                // Reads the Language value under HKLM. Only the part between its first character
                // and its first comma is used as the language name.
                string val = rg.readRegVal(regLM, Path, Key);

                string tmpStr = "";
                string regLang = "";
                string sysCulture = Thread.CurrentThread.CurrentCulture.Name.ToLower();

                if (val.ToString() != "")
                {
                    // If the comma is at index c, pos is c-1 and Substring(1, c-1) returns
                    // characters 1 to c-1. For example, with the comma at index 6 it returns the
                    // five characters after the first one. With no comma, pos is -2, so Substring
                    // throws; the outer catch shows that in a message box and every text stays
                    // unchanged.
                    int pos = val.IndexOf(",") - 1;
                    tmpStr = val.Substring(1, pos);
                    if (tmpStr.ToString() != "")
                    {
                        regLang = tmpStr;
                    }
                }

                // The system culture is used only when the registry gives no language. en-AU maps
                // to the en-gb folder and ja-JP to ja. Any other culture uses its lower-case name
                // unchanged, such as de-de.
                if (sysCulture.Contains("en-au"))
                {
                    sysCulture = "en-gb";
                }
                else if (sysCulture.Contains("ja-jp"))
                {
                    sysCulture = "ja";
                }

                string programFile = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                // Language folders are looked up under the Program Files folder, not beside the
                // executable.
                string path = programFile + @"\e-BRIDGE\Licensing\languages\";
                string langPath = path + regLang;

                // A registry language containing tw, cn or ja is redirected to the fixed zh-tw,
                // zh-cn or ja folder; any other value is used as the folder name as it is. These
                // are substring tests checked in this order, so a value containing both tw and cn
                // picks zh-tw.
                if (regLang != "")
                {
                    if (regLang.Contains("tw"))
                    {
                        langPath = path + @"zh-tw";
                    }
                    else if (regLang.Contains("cn"))
                    {
                        langPath = path + @"zh-cn";
                    }
                    else if (regLang.Contains("ja"))
                    {
                        langPath = path + @"ja";
                    }
                }
                else
                {
                    langPath = path + sysCulture;
                }

                // If either the folder or strings.dtd does not exist, the method returns without
                // touching any control.
                if (Directory.Exists(langPath))
                {
                    string myPath = langPath + @"\strings.dtd";
                    if (File.Exists(myPath))
                    {
                        try
                        {
                            string rowStr = "";
                            string tmpStr1 = "";
                            string tmpStr2 = "";
                            string tmpStr3 = "";
                            // These characters are trimmed from both ends of an extracted value,
                            // which strips its surrounding double quotes and any angle bracket
                            // left at its edges.
                            char[] trimChars = { '<', '>', '\"' };
                            // The using statement covers the whole while loop. The reader is
                            // closed after the last line, and also when a parse error throws out
                            // of the loop.
                            using (StreamReader sr = new StreamReader(myPath))
                            while (sr.EndOfStream != true)
                            {
                                rowStr = "";
                                tmpStr1 = "";
                                rowStr = sr.ReadLine();

                                // Each block takes the text after the key up to the first '>'. For
                                // the line <IDS_EBL_LIC_ACTIVATE_ONLINE "Go">: '<' is at 0 and the
                                // key has 27 characters, so valuePos is 28. valueend is 33, and
                                // Substring(29, 4) gives "Go" with its quotes, which Trim reduces
                                // to Go. The offsets assume the key starts right after '<' and is
                                // followed by exactly one separator character.
                                if (rowStr.Contains("IDS_EBL_LIC_ACTIVATE_ONLINE") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_ACTIVATE_ONLINE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    // If a matching line has no '>', valueend is -1 and the length
                                    // is negative, so Substring throws. The inner catch then
                                    // reports it and stops reading the rest of the file.
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    // An empty value leaves the current text alone, so a blank
                                    // entry in the file cannot blank a control.
                                    if (tmpStr3 != "")
                                    {
                                        tsbActivateOnline.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CREATE_OFFLINE_ACTVFL") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CREATE_OFFLINE_ACTVFL";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tsbActivateOfflineExport.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_IMPORT_OFFLINE_ACTVFL") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_IMPORT_OFFLINE_ACTVFL";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        // This button receives Text instead of ToolTipText. It
                                        // draws only its image, and a ToolStripButton with its
                                        // default AutoToolTip setting shows Text as the tooltip
                                        // when no ToolTipText is set.
                                        tsbActivateOfflineImport.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_DEACTIVATE_ONLINE") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_DEACTIVATE_ONLINE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tsbDeactivateOnline.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CREATE_OFFLINE_DEACTVFL") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CREATE_OFFLINE_DEACTVFL";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tsbDeactivateOfflineExport.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_OPENLOG") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_OPENLOG";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tsbLogfile.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CONFIGURE_SETTINGS") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CONFIGURE_SETTINGS";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tsbConfiguration.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_HELP") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_HELP";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tsbHelp.ToolTipText = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_SELECT_PRODUCT") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_SELECT_PRODUCT";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblLicenseMessage.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_PRODUCT") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_PRODUCT";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        chProduct.Text = tmpStr3;
                                    }
                                }
                                // Contains is a substring test, so a line for any longer key that
                                // begins with IDS_EBL_LIC_LICSTATE would also match, such as
                                // IDS_EBL_LIC_LICSTATE_LICENSED used for list cells. The second
                                // test excludes those lines so the column header keeps its own
                                // value.
                                if ((rowStr.Contains("IDS_EBL_LIC_LICSTATE") == true) && (rowStr.Contains("IDS_EBL_LIC_LICSTATE_") == false))
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_LICSTATE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        chStatus.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_LICSTATUS") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_LICSTATUS";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        chRemaining.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_STDTLS") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_STDTLS";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        tpSiteDetails.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CODE") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CODE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblRkSerialNumber.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_COMPANY") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_COMPANY";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdCompany.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CONTACT") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CONTACT";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdContact.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_STREET") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_STREET";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdAddress1.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CITY") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CITY";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdCity.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_STATE") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_STATE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdState.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_POSTCODE") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_POSTCODE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdPostcode.Text = tmpStr3;
                                    }
                                }
                                // The COUNTRY key supplies the label shown beside txtSdRegion.
                                if (rowStr.Contains("IDS_EBL_LIC_COUNTRY") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_COUNTRY";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblRegion.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_TELEPHONE") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_TELEPHONE";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdPhone.Text = tmpStr3;
                                    }
                                }
                                // As with LICSTATE, this excludes longer keys such as
                                // IDS_EBL_LIC_EMAIL_CONFIRM, so that line feeds only the
                                // confirm-email label in the next block.
                                if ((rowStr.Contains("IDS_EBL_LIC_EMAIL") == true) && (rowStr.Contains("IDS_EBL_LIC_EMAIL_") == false))
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_EMAIL";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdEmail.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_EMAIL_CONFIRM") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_EMAIL_CONFIRM";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdConfirmEmail.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_MFP") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_MFP";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblNoOfMfps.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_CLIENTS") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_CLIENTS";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdNoOfComputers.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_DATA") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_DATA";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblSdAdditionalData.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_MANDATORY") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_MANDATORY";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblMandatoryMsg.Text = tmpStr3;
                                    }
                                }
                                if (rowStr.Contains("IDS_EBL_LIC_INSTALL_ID") == true)
                                {
                                    tmpStr2 = @"IDS_EBL_LIC_INSTALL_ID";
                                    tmpStr1 = rowStr.ToString();
                                    int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                    int valueend = tmpStr1.IndexOf(">");
                                    tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                    tmpStr3 = tmpStr3.Trim(trimChars);
                                    if (tmpStr3 != "")
                                    {
                                        lblInstallationId.Text = tmpStr3;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on any line ends the loop. Controls already updated keep
                            // their new text, and the rest keep the texts from
                            // InitializeComponent.
                            MessageBox.Show(ex.Message);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The checks run in this order: already activated, then required fields, then serial
        /// number format. The license file is loaded only after all three pass. A read-only license
        /// stops before setMemberVars, so no site data is copied into pl.
        /// </summary>
        private void tsbActivateOnline_Click(object sender, EventArgs e)
        {
            try
            {
                bool activationSuccess = false;
                bool snValid = false;
                // "N" is the expiration type this form treats as activated. The import handler and
                // loadLicenseDetails test it the same way.
                if (currentDetails.expirationType == "N")
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_ALREADY_ACTIVATED", "License is already activated");
                    return;
                }
                if (allFieldsCompleted() == false)
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_COMPLETEALL", "Complete all fields");
                    return;
                }
                else
                {
                    snValid = validateSerialNumber();
                    if (snValid == true)
                    {
                        // Built from the name, prefix, license file path and password of the
                        // selected product, all held in currentDetails.
                        pl = new ProductLicensing(currentDetails.prodName, currentDetails.prodPrefix, currentDetails.pathToFile, currentDetails.licPwd);
                        pl.LoadLicenseFile();
                        if (pl.IsLicenseWritable() == false)
                        {
                            lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_ROL_INVALID", "Unable to activate read only license");
                            pl.Dispose();
                            return;
                        }
                        // This must follow LoadLicenseFile, because setMemberVars asks pl whether
                        // the license is a trial. That answer decides whether the typed fields or
                        // the stored values are sent.
                        setMemberVars();
                        activationSuccess = pl.ActivateOnline("");
                        if (activationSuccess == true)
                        {
                            // When the copy protection reads "Reset", pl is disposed first. Then
                            // the license file and the alias file recorded for the product are
                            // both deleted, and the user is asked to restart. A failed delete only
                            // puts its message in lblMsg.
                            if (pl.GetCopyProtection() == "Reset")
                            {
                                pl.Dispose();
                                try
                                {
                                    File.Delete(currentDetails.pathToFile);
                                    File.Delete(currentDetails.pathToAlias);
                                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICRESET_RESTART", "License reset. Please restart application and LAC");
                                }
                                catch (Exception ex)
                                {
                                    lblMsg.Text = ex.Message;
                                }
                            }
                            else
                            {
                                pl.Dispose();
                                // The success message is set before the list is rebuilt below, so
                                // any message formatProductList writes to lblMsg replaces it.
                                lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_ACTIVATED", "License Activated");
                            }
                            //Reset the new installation id
                            formatProductList();
                        }
                        else
                        {
                            // A false result gives only a generic message. The message points to
                            // LicenseLog.txt, which tsbLogfile_Click opens from the application
                            // folder.
                            lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_NOT_ACTIVATED", "License not activated. See LicenseLog.txt for details");
                        }
                    }
                    else
                    {
                        lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_SERIALNUM_INVALID", "Invalid Serial Number");
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is shown as raw text in lblMsg, for example a FormatException from
                // the number parsing in setMemberVars.
                lblMsg.Text = ex.Message;
            }

        }

        /// <summary>
        /// Writes an activation request file for upload instead of contacting a server. It runs the
        /// same field and serial checks as online activation. Nothing is loaded or written unless
        /// the user confirms the save dialog.
        /// </summary>
        private void tsbActivateOfflineExport_Click(object sender, EventArgs e)
        {
            try
            {
                bool allFields = false;
                bool snValid = false;
                string rtn = "";

                allFields = allFieldsCompleted();

                if (allFields == false)
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_COMPLETEALL", "Complete all fields");
                    return;
                }
                else
                {
                    snValid = validateSerialNumber();
                    if (snValid == true)
                    {
                        #region Export Activation Request
                        // The folder of the license file, used as the dialog's starting folder.
                        // For C:\Lic\a.lic, LastIndexOf returns 6 and the result is C:\Lic. A path
                        // with no backslash makes Substring(0, -1) throw, which the catch below
                        // reports.
                        string filePath = currentDetails.pathToFile.Substring(0, currentDetails.pathToFile.LastIndexOf(@"\"));
                        string fileName = "activate.request";
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Filter = "XML Document (*.xml)|*.xml|Request File (*.request)|*.request";
                        // FilterIndex is 1-based, so 2 selects the *.request filter, matching the
                        // default file name.
                        saveFileDialog1.FilterIndex = 2;
                        saveFileDialog1.InitialDirectory = filePath;
                        saveFileDialog1.RestoreDirectory = true;
                        saveFileDialog1.FileName = fileName;
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            fileName = saveFileDialog1.FileName;
                            pl = new ProductLicensing(currentDetails.prodName, currentDetails.prodPrefix, currentDetails.pathToFile, currentDetails.licPwd);
                            pl.LoadLicenseFile();
                            setMemberVars();
                            // The library signals success with the exact string "OK". Any other
                            // return value is treated as failure.
                            rtn = pl.CreateActivationRequest(fileName);
                            pl.Dispose();
                            if (rtn == "OK")
                            {
                                // The message is the chosen full path followed by the localised
                                // suffix, for example C:\Lic\activate.request written. Upload to
                                // activation site.
                                lblMsg.Text = fileName;
                                lblMsg.Text += getLocalisedString("IDS_EBL_LIC_PL_ACTIVATE_FILE_MSG", " written. Upload to activation site");
                            }
                            else
                            {
                                lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_ACTIVATE_FILE_ERROR", "Error writing activation file. See LicenseLog.txt for details");
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_SERIALNUM_INVALID", "Invalid Serial Number");
                    }
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
            }
        }

        /// <summary>
        /// Applies a response file, produced from an earlier request, to the selected product's
        /// license, and rebuilds the list when that succeeds. If the open dialog is cancelled, no
        /// ProductLicensing object is created.
        /// </summary>
        private void tsbActivateOfflineImport_Click(object sender, EventArgs e)
        {
            try
            {
                // This is computed before any other check, so a license path without a backslash
                // fails here and goes straight to the catch.
                string filePath = currentDetails.pathToFile.Substring(0, currentDetails.pathToFile.LastIndexOf(@"\"));
                string rtn = "";
                // An activated license with copy type "N" stops here. An activated license with
                // any other copy type only gets a warning to copy the existing file, then
                // continues to the open dialog. The warning stays unless a later result message
                // replaces it.
                if (currentDetails.expirationType == "N" && currentDetails.copyType == "N")
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_ALREADY_ACTIVATED", "License is already activated");
                    return;
                }
                else if (currentDetails.expirationType == "N")
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_COPYLICFILE_IMPORT", "Copy existing license file before importing");
                }
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "XML Document (*.xml)|*.xml|Activation File (*.activate)|*.activate";
                // Index 2 selects the *.activate filter.
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.InitialDirectory = filePath;
                openFileDialog1.RestoreDirectory = true;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    pl = new ProductLicensing(currentDetails.prodName, currentDetails.prodPrefix, currentDetails.pathToFile, currentDetails.licPwd);
                    pl.LoadLicenseFile();
                    setMemberVars();
                    // Returns "OK" on success. On failure, any non-empty returned text is shown to
                    // the user unchanged.
                    rtn = pl.ProcessActivationResponse(openFileDialog1.FileName);
                    if (rtn == "OK")
                    {
                        // Both "None" and "Reset" produce the reset-and-restart message; other
                        // copy protection values report a plain activation. In either case pl is
                        // disposed before the list is rebuilt, because formatProductList reassigns
                        // pl.
                        if (pl.GetCopyProtection() == "None" || pl.GetCopyProtection() == "Reset")
                        {
                            lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICRESET_RESTART", "License reset. Please restart application and LAC");
                        }
                        else
                        {
                            lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_ACTIVATED", "License Activated");
                        }
                        pl.Dispose();
                        formatProductList();
                    }
                    else
                    {
                        // Compares the product id read for the selected row with the one pl holds
                        // after setMemberVars and processing. On a mismatch with an empty result,
                        // a fixed English message about the license number is shown instead of the
                        // localised one.
                        if (currentDetails.prodId != pl.m_productID.ToString())
                        {
                           if (rtn == "")
                            { lblMsg.Text ="Error import offline activation file: incorrect license number"; }
                            else 
                            { lblMsg.Text = rtn; }
                        }
                        else
                        {
                            if (rtn == "")
                            { lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_ACTIVATE_LIC_ERROR", "Error activating license. See LicenseLog.txt for details"); }
                            else
                            { lblMsg.Text = rtn; }
                        }
                        // pl is also disposed on the failure path. The list is not rebuilt, so the
                        // row keeps its earlier state.
                        pl.Dispose();
                    }

                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
            }
        }

        /// <summary>
        /// Deactivation is refused for expiration type "D", which this form treats as not yet
        /// activated. It is also refused for a read-only license. Both checks happen before any
        /// data is copied into pl.
        /// </summary>
        private void tsbDeactivateOnline_Click(object sender, EventArgs e)
        {
            try
            {
                bool deactivateSuccess = false;
                if (currentDetails.expirationType == "D")
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_HAS_NOT_ACTIVATED", "License has not been activated");
                    return;
                }
                pl = new ProductLicensing(currentDetails.prodName, currentDetails.prodPrefix, currentDetails.pathToFile, currentDetails.licPwd);
                pl.LoadLicenseFile();
                if (pl.IsLicenseWritable() == false)
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_DROL_INVALID", "Unable to deactivate read only license");
                    pl.Dispose();
                    return;
                }
                setMemberVars();

                deactivateSuccess = pl.DeactivateOnline("");

                // Disposed before formatProductList, which creates and disposes its own instance
                // for every product it reads.
                pl.Dispose();

                if (deactivateSuccess == true)
                {
                    // The list is rebuilt first and the result message set afterwards. So the
                    // success text is what stays in lblMsg, even if the rebuild wrote a message
                    // there.
                    formatProductList();
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_DEACTIVATED", "License Deactivated");
                }
                else
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_DEACTIVATE_LIC_ERROR", "Error deactivating license. See LicenseLog.txt for details");
                }

            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
            }
        }

        /// <summary>
        /// Writes a deactivation request file. On "OK" the list is rebuilt at once and the message
        /// reports the license as deactivated, without reading any response file.
        /// </summary>
        private void tsbDeactivateOfflineExport_Click(object sender, EventArgs e)
        {
            // This uses the same folder-of-the-license-file rule as the activation handlers and is
            // computed before the expiration type check.
            string filePath = currentDetails.pathToFile.Substring(0, currentDetails.pathToFile.LastIndexOf(@"\"));
            string fileName = "deactivate.request";
            string rtn = "";

            if (currentDetails.expirationType == "D")
            {
                lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_HAS_NOT_ACTIVATED", "License has not been activated");
                return;
            }
            #region Export Deactivation Request
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "XML Document (*.xml)|*.xml|Request File (*.request)|*.request";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.InitialDirectory = filePath;
            saveFileDialog1.RestoreDirectory = true;
            // The default name is deactivate.request, and FilterIndex 2 shows the *.request
            // filter.
            saveFileDialog1.FileName = fileName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fileName = saveFileDialog1.FileName;
                pl = new ProductLicensing(currentDetails.prodName, currentDetails.prodPrefix, currentDetails.pathToFile, currentDetails.licPwd);
                pl.LoadLicenseFile();
                setMemberVars();
                rtn = pl.CreateDeactivationRequest(fileName);
                pl.Dispose();

                if (rtn == "OK")
                {
                    formatProductList();
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_DEACTIVATE_FILE_MSG", "License Deactivated. ");
                    // Gives the localised prefix followed by the path, for example License
                    // Deactivated. C:\Lic\deactivate.request written.
                    lblMsg.Text += fileName + " written";
                }
                else
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_ACTIVATE_FILE_ERROR", "Error writing deactivation request file. See LicenseLog.txt for details");
                }
            }
            #endregion
        }

        private void tsbDeactivateOfflineResponse_Click(object sender, EventArgs e)
        {
            string filePath = currentDetails.pathToFile.Substring(0, currentDetails.pathToFile.LastIndexOf(@"\"));
            string rtn = "";

            #region Import Deactivation Response
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "XML Document (*.xml)|*.xml|Activation File (*.deactivate)|*.deactivate";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.InitialDirectory = filePath;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                pl = new ProductLicensing(currentDetails.prodName, currentDetails.prodPrefix, currentDetails.pathToFile, currentDetails.licPwd);
                pl.LoadLicenseFile();
                setMemberVars();
                pl.Dispose();
                if (rtn == "OK")
                {
                    formatProductList();
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_DEACTIVATED", "License Deactivated");
                }
                else
                {
                    lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_DEACTIVATE_LIC_ERROR", "Error Deactivating License. See LicenseLog.txt for details");
                }
            }
            #endregion
        }

        /// <summary>
        /// Opens the compiled help file for the registry language. If no help file exists for that
        /// language, it uses the copy in the application folder instead.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            string langFile = "";


            string programFile = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            string path = programFile + @"\e-BRIDGE\Licensing\languages\";

            string sysCulture = Thread.CurrentThread.CurrentCulture.Name.ToLower();
            regUtil rg = new regUtil();

            RegistryKey regLM = Registry.LocalMachine;
            string Path = @"SOFTWARE\e-BRIDGE\Licensing\Settings";
            string Key = "Language";
            string val = rg.readRegVal(regLM, Path, Key);

            string tmpStr = "";
            string regLang = "";

            // Uses the same comma rule as parseDtdFileToLocalise. If the part before the comma is
            // empty, the system culture name is used unmapped. If the registry value itself is
            // empty, regLang stays empty.
            if (val.ToString() != "")
            {
                int pos = val.IndexOf(",") - 1;
                tmpStr = val.Substring(1, pos);
                if (tmpStr.ToString() != "")
                {
                    regLang = tmpStr;

                }
                else
                {
                    regLang = sysCulture;

                }
            }

            // Every Chinese variant, zh-tw included, opens the help file in the zh-cn folder.
            if (regLang.Contains("zh-"))
            {
                regLang = "zh-cn";
                langFile = path + regLang + @"\License_Activation.chm";
            }
            else
            {
                langFile = path + regLang + @"\License_Activation.chm";
            }

            // When the language folder has no help file, the copy beside the executable is used;
            // this covers an empty regLang or a folder that does not exist. That fallback is not
            // checked for existence before ShowHelp.
            if (!System.IO.File.Exists(langFile))
            {
                langFile = Application.StartupPath + @"\License_Activation.chm";
            }

            System.Windows.Forms.Help.ShowHelp(this, langFile);
        }

        /// <summary>
        /// Returns the strings.dtd value for the key input. It returns replacementStr when the
        /// folder, the file or the key is missing, or when every matching line has an empty value.
        /// Each call reads the registry and scans the file from the top, and formatProductList
        /// calls it several times for each product.
        /// </summary>
        private string getLocalisedString(string input, string replacementStr)
        {
            string rtnString = "";
            try
            {
                string tmpStr1 = "";
                string tmpStr2 = "";
                string tmpStr3 = "";
                string regLang = "";
                string sysCulture = Thread.CurrentThread.CurrentCulture.Name.ToLower();
                regUtil rg = new regUtil();

                RegistryKey regLM = Registry.LocalMachine;
				string Path = @"SOFTWARE\e-BRIDGE\Licensing\Settings";
                string Key = "Language";
                string val = rg.readRegVal(regLM, Path, Key);
                // The language is chosen as in tsbHelp_Click: the registry part before the comma,
                // otherwise the raw system culture name. None of the en-au, ja-jp, tw or cn
                // mapping done by parseDtdFileToLocalise is applied. With an empty registry value,
                // regLang stays empty and langPath is the languages folder itself.
                if (val.ToString() != "")
                {
                    int pos = val.IndexOf(",") - 1;
                    tmpStr2 = val.Substring(1, pos);
                    if (tmpStr2.ToString() != "")
                    {
                        regLang = tmpStr2;

                    }
                    else
                    {
                        regLang = sysCulture;

                    }
                }

                string programFile = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                string path = programFile + @"\e-BRIDGE\Licensing\languages\";
                string langPath = path + regLang;
                if (Directory.Exists(langPath))
                {
                    string myPath = langPath + @"\strings.dtd";
                    if (File.Exists(myPath))
                    {
                        string rowStr = "";

                        char[] trimChars = { '<', '>', '\"' };
                        using (StreamReader sr = new StreamReader(myPath))
                        while (sr.EndOfStream != true)
                        {
                            rowStr = "";
                            tmpStr1 = "";
                            rowStr = sr.ReadLine();

                            // This is a substring test, so the candidate can be the first line
                            // containing input, including a line for a longer key that begins with
                            // it. The offsets use input's length, exactly as in
                            // parseDtdFileToLocalise.
                            if (rowStr.Contains(input) == true)
                            {
                                tmpStr2 = input;
                                tmpStr1 = rowStr.ToString();
                                int valuePos = tmpStr1.IndexOf("<") + tmpStr2.Length + 1;
                                int valueend = tmpStr1.IndexOf(">");
                                tmpStr3 = tmpStr1.Substring(valuePos + 1, (valueend - valuePos) - 1);
                                tmpStr3 = tmpStr3.Trim(trimChars);
                                // A matching line with an empty value does not end the scan, so a
                                // later line containing the same key can still supply the text.
                                if (tmpStr3 != "")
                                {
                                    rtnString = tmpStr3;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a matching line without '>', show a message box. The fallback
                // text is then returned, because rtnString is only set right before the break.
                MessageBox.Show(ex.Message);
            }

            if (rtnString == "")
            {
                return replacementStr;
            }
            else
            {
                return rtnString;
            }
        }

        /// <summary>
        /// Runs on every edit, and also whenever code assigns the serial text, including in
        /// clearFields and loadLicenseDetails. For a serial that passes validateSerialNumber, it
        /// reads the copy-protection letter. That letter sets the hint under the additional data
        /// box and whether the box is enabled, which in turn decides whether allFieldsCompleted
        /// requires it.
        /// </summary>
        private void txtRkSerialNumber_TextChanged(object sender, EventArgs e)
        {
            bool valid = false;

            valid = validateSerialNumber();

            if (valid == true)
            {
                string copyProtect = "";
                bool trialLicense = false;
                // trialLicense is true for expiration type "N", the activated state elsewhere in
                // this form. In that case the domain and subnet cases show the stored
                // additionalData instead of a value taken from this machine.
                if (currentDetails.expirationType == "N")
                {
                    trialLicense = true;
                }

                string serial = txtRkSerialNumber.Text.Trim();
                string[] serialParts = serial.Split('-');
                // The letter is the third character from the end of the part before the first
                // hyphen. For ABC1234U56-PWD1-4242, that part has length 10, so Substring(7, 1)
                // gives U.
                copyProtect = serialParts[0].Substring(serialParts[0].Length - 3, 1);

                #region Node Locked license
                // For N, U, T and R the additional data box is cleared and disabled, so it is not
                // mandatory for those types.
                if (copyProtect == "N")
                {
                    lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_NODE_LOCKED_LICENSE", "Node locked license");
                    txtSdAdditionalData.Text = "";
                    lblSdAdditionalData.ForeColor = Color.Gray;
                    txtSdAdditionalData.Enabled = false;
                }
                #endregion
                #region Unit Locked license
                else if (copyProtect == "U")
                {
                    lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_UNIT_LOCKED_LICENSE", "Unit locked license");
                    txtSdAdditionalData.Text = "";
                    lblSdAdditionalData.ForeColor = Color.Gray;
                    txtSdAdditionalData.Enabled = false;
                }
                #endregion
                #region Time Locked license
                else if (copyProtect == "T")
                {
                    lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_TIME_LOCKED_LICENSE", "Time locked license");
                    txtSdAdditionalData.Text = "";
                    lblSdAdditionalData.ForeColor = Color.Gray;
                    txtSdAdditionalData.Enabled = false;
                }
                #endregion
                #region Domain Locked license
                else if (copyProtect == "D")
                {
                    if (trialLicense == false)
                    {
                        lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_PL_SPECIFY_DOMAIN", "Please specify domain name to be licensed");
                        // Pre-filled with this computer's DNS domain name. The box stays enabled
                        // so the user can change it before activating.
                        txtSdAdditionalData.Text = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                        lblSdAdditionalData.ForeColor = Color.Black;
                        txtSdAdditionalData.Enabled = true;
                    }
                    else
                    {
                        lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSED_DOMAIN", "Licensed Domain");
                        // The domain stored for the product is shown, and the box remains
                        // editable.
                        txtSdAdditionalData.Text = currentDetails.additionalData;
                        lblSdAdditionalData.ForeColor = Color.Black;
                        txtSdAdditionalData.Enabled = true;
                        
                    }
                }
                #endregion
                #region Subnet Locked license
                else if (copyProtect == "S")
                {
                    if (trialLicense == false)
                    {
                        string gatewayAddress = "";
                        int pos = 0;
                        lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_PL_SPECIFY_SUBNET", "Please specify subnet to be licensed");
                        gatewayAddress = getFirstGatewayAddress();
                        pos = gatewayAddress.LastIndexOf(@".");
                        gatewayAddress = gatewayAddress.Substring(0, pos + 1);
                        gatewayAddress += "*";
                        txtSdAdditionalData.Text = gatewayAddress;
                        lblSdAdditionalData.ForeColor = Color.Black;
                        txtSdAdditionalData.Enabled = true;
                    }
                    else
                    {
                        lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_PL_LICENSED_SUBNET", "Licensed Subnet");
                        // The subnet stored for the product is shown, and the box remains
                        // editable.
                        txtSdAdditionalData.Text = currentDetails.additionalData;
                        lblSdAdditionalData.ForeColor = Color.Black;
                        txtSdAdditionalData.Enabled = true;

                    }
                }
                #endregion
                #region License Key That Can Be Reset
                else if (copyProtect == "R")
                {
                    // A resettable license needs no additional data. Its hint warns the user to
                    // stop the application first, since a successful online activation of this
                    // type deletes the license files.
                    lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_PL_STOPAPP_WARN", "Warning: Stop application before license reset");
                    txtSdAdditionalData.Text = "";
                    lblSdAdditionalData.ForeColor = Color.Gray;
                    txtSdAdditionalData.Enabled = false;
                }
                #endregion
                else
                {
                    // For an unknown letter the box is disabled but its current text is left as it
                    // is.
                    lblAdditionalData.Text = getLocalisedString("IDS_EBL_LIC_PL_COPYPROTECT_INVALID", "Invalid copy protection type");
                    lblSdAdditionalData.ForeColor = Color.Black;
                    txtSdAdditionalData.Enabled = false;
                }
            }
            else
            {
                // While the serial is not valid, the hint is cleared and the box disabled, so the
                // box is not required until a valid serial is entered.
                lblAdditionalData.Text = "";
                lblSdAdditionalData.ForeColor = Color.Black;
                txtSdAdditionalData.Enabled = false;
            }
        }

        /// <summary>
        /// The shared settings window is brought forward and shown modelessly, so the main form
        /// stays usable while it is open.
        /// </summary>
        private void tsbConfiguration_Click(object sender, EventArgs e)
        {
            configSettings.Activate();
            configSettings.Visible = true;
        }

        private void tsbLogfile_Click(object sender, EventArgs e)
        {
            // Looked up in the application folder. This is the same file name the failure messages
            // tell the user to read.
            string logFile = Application.StartupPath + @"\LicenseLog.txt";

            if (System.IO.File.Exists(logFile))
            {
                // Process.Start opens the log with the program associated with .txt files. Mono
                // finds the desktop's opener for a document but does not start it, so there the
                // opener is started by name.
                if (Type.GetType("Mono.Runtime") == null)
                {
                    Process.Start(logFile);
                }
                else
                {
                    // The full path is quoted so a folder name containing spaces reaches the
                    // opener as a single argument.
                    Process.Start("xdg-open", "\"" + Path.GetFullPath(logFile) + "\"");
                }
            }
            else
            {
                // When there is no log file yet, only a status message is shown.
                lblMsg.Text = getLocalisedString("IDS_EBL_LIC_PL_NO_LOG_MSG", "No log file available");
            }

        }

        #region  Private Functions

        /// <summary>
        /// Takes a snapshot of one product into a new LicDetails and appends it to allDetails. pl
        /// must already be constructed and loaded for this product by formatProductList. The
        /// parameters supply the name, prefix, path and password that are stored as given rather
        /// than read back from pl.
        /// </summary>
        private void processLicenseDetails(string prodName, string prefix, string filePath, string licPwd)
        {
            try
            {
                LicDetails aLicDetails = new LicDetails();

                string serialNumber = pl.GetSerialNumber();

                // The stored serial is processed first, so every m_ field read below is taken
                // after that step.
                pl.ProcessSerialNumber(serialNumber);
                aLicDetails.prodName = prodName;
                aLicDetails.licId = pl.m_licenseID.ToString();
                aLicDetails.soloPwd = pl.m_licensePWD;
                aLicDetails.prodId = pl.m_productID.ToString();
                aLicDetails.copyType = pl.GetCopyProtection();
                aLicDetails.pathToFile = filePath;
                aLicDetails.licPwd = licPwd;
                aLicDetails.company = pl.m_companyName;
                aLicDetails.contact = pl.m_userName;
                aLicDetails.street = pl.m_postalAddress;
                aLicDetails.city = pl.m_city;
                aLicDetails.postcode = pl.m_postcode;
                aLicDetails.phone = pl.m_telephone;
                aLicDetails.email = pl.m_emailAddress;
                aLicDetails.state = pl.m_state;
                aLicDetails.region = pl.m_region;
                aLicDetails.installationId = pl.GetInstallationID();
                aLicDetails.additionalData = pl.GetLicenseSpecificData();
                aLicDetails.expirationType = pl.m_expirationType;
                aLicDetails.expiryDate = pl.GetExpiry();
                aLicDetails.prodSerialNumber = serialNumber;
                aLicDetails.noOfMfps = pl.m_qtyMFPs.ToString();
                aLicDetails.noOfComputers = pl.m_qtyClientComputers.ToString();
                aLicDetails.daysRemaining = pl.GetDaysRemaining().ToString();
                aLicDetails.prodPrefix = prefix;
                aLicDetails.pathToAlias = pl.m_AliasFilePath + pl.m_AliasFileName;
                aLicDetails.unitsRemaining = pl.GetUnitsRemaining().ToString();
                // The entry is appended only after every value has been read. If any call throws,
                // nothing is added for this product, so formatProductList's
                // allDetails[productCount] lookup fails and its own catch reports the error.
                allDetails.Add(aLicDetails);
            }
            catch (Exception ex)
            {
                lblMsg.Text = "processLicenseDetails - " + ex.Message;
            }

        }

        /// <summary>
        /// Fills the Site Details fields from allDetails[currIndex] and makes that entry
        /// currentDetails. The fields are always cleared first. An index past the end leaves them
        /// empty and leaves currentDetails unchanged.
        /// </summary>
        private void loadLicenseDetails(int currIndex)
        {
            try
            {
                clearFields();
                if (allDetails.Count > currIndex)
                {
                    // Set before the serial text, because assigning txtRkSerialNumber.Text raises
                    // txtRkSerialNumber_TextChanged. Its validateSerialNumber call compares the
                    // serial against currentDetails.prodPrefix.
                    currentDetails = allDetails[currIndex];
                    txtRkSerialNumber.Text = currentDetails.prodSerialNumber;
                    txtSdCompany.Text = currentDetails.company;
                    txtSdContact.Text = currentDetails.contact;
                    txtSdAddress1.Text = currentDetails.street;
                    txtSdCity.Text = currentDetails.city;
                    txtSdState.Text = currentDetails.state;
                    txtSdPostcode.Text = currentDetails.postcode;
                    txtSdRegion.Text = currentDetails.region;
                    txtSdPhone.Text = currentDetails.phone;

                    numNoOfComputers.Text = currentDetails.noOfComputers;
                    numNoOfMfps.Text = currentDetails.noOfMfps;
                    // Assigned after the serial, so the stored value replaces whatever TextChanged
                    // pre-filled for a domain or subnet license.
                    txtSdAdditionalData.Text = currentDetails.additionalData;
                    // Confirm email is always left blank, so the user must retype the address
                    // before allFieldsCompleted will pass.
                    txtSdConfirmEmail.Text = "";
                    txtSdEmail.Text = currentDetails.email;
                    txtInstallationId.Text = currentDetails.installationId;

                    //Only allows user to change Serial number if license has not been activated
                    if (currentDetails.expirationType == "N")
                    {
                        txtRkSerialNumber.Enabled = false;

                        //Prevent users from deactivating domain and subnet licenses
                        if (currentDetails.copyType == "Domain" || currentDetails.copyType == "Subnet")
                        {
                            // copyType holds the name returned by GetCopyProtection. Here it is
                            // compared with the full words Domain and Subnet, not the single
                            // serial letters used in TextChanged.
                            tsbDeactivateOnline.Enabled = false;
                            tsbDeactivateOfflineExport.Enabled = false;
                        }
                        else
                        {
                            tsbDeactivateOnline.Enabled = true;
                            tsbDeactivateOfflineExport.Enabled = true;
                        }
                    }
                    else
                    {
                        txtRkSerialNumber.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is shown with the method name prefixed, so the user can tell which
                // step failed.
                lblMsg.Text = "loadLicenseDetails - " + ex.Message;
            }

        }

        /// <summary>
        /// A format check only, done on the untrimmed text. It needs at least 18 characters, the
        /// first hyphen at index 8 or later, the last hyphen after index 10, at least two hyphens,
        /// and the first three characters equal to the selected product's prefix.
        /// ABC1234U56-PWD1-4242 passes for prefix ABC: its length is 20 and its hyphens are at 10
        /// and 15.
        /// </summary>
        private bool validateSerialNumber()
        {
            string serialNumber = txtRkSerialNumber.Text;

            // Test length
            if (serialNumber.Length < 18)
            {
                return false;
            }

            int firstHyphen = serialNumber.IndexOf("-", 0);
            int lastHyphen = serialNumber.LastIndexOf("-");

            // Test position of hyphens
            if (firstHyphen < 8 || lastHyphen <= 10 || firstHyphen == lastHyphen)
            {
                return false;
            }
            else {
                // Check license prefix
            if (currentDetails.prodPrefix != serialNumber.Substring(0, 3))
            {
                // The prefix comparison is ordinal and case-sensitive, so abc1234U56-PWD1-4242
                // fails for prefix ABC.
                return false;
            }
          }
            return true;
        }

        /// <summary>
        /// Copies the licensee data into pl before a request is made. For a trial license the
        /// values come from the form, so the user's edits are sent. Otherwise they come from
        /// currentDetails, the values read when the list was built, and edits in the fields are not
        /// used.
        /// </summary>
        private void setMemberVars()
        {
            if (pl.IsTrial() == true)
            {
                bool snValid = false;
                // If the serial is not valid, the trial branch changes nothing and pl keeps what
                // LoadLicenseFile gave it.
                snValid = validateSerialNumber();
                if (snValid == true)
                {
                    string[] serialParts;
                    string incomingSerial = "";

                    incomingSerial = txtRkSerialNumber.Text.Trim();
                    // Inner spaces are removed here, but validateSerialNumber above ran on the
                    // text with the spaces still in it.
                    incomingSerial = incomingSerial.Replace(" ", "");
                    serialParts = incomingSerial.Split('-');

                    pl.ProcessSerialNumber(incomingSerial);
                    pl.m_serialNumber = incomingSerial;
                    // Part 1 becomes the license password and part 2 the license id; for
                    // ABC1234U56-PWD1-4242 these are PWD1 and 4242. A non-numeric id makes
                    // Convert.ToInt32 throw a FormatException, which reaches the calling handler's
                    // catch.
                    pl.m_licensePWD = serialParts[1];
                    pl.m_licenseID = Convert.ToInt32(serialParts[2]);
                    // The product id is the first part without its three-character prefix and its
                    // three-character tail. For ABC1234U56, Substring(3, 10 - 6) gives 1234.
                    pl.m_productID = Convert.ToInt32(serialParts[0].Substring(3, serialParts[0].Length - 6));
                    pl.m_companyName = txtSdCompany.Text;
                    pl.m_userName = txtSdContact.Text;
                    pl.m_postalAddress = txtSdAddress1.Text;
                    pl.m_city = txtSdCity.Text;
                    pl.m_state = txtSdState.Text;
                    pl.m_postcode = txtSdPostcode.Text;
                    pl.m_region = txtSdRegion.Text;
                    pl.m_telephone = txtSdPhone.Text;
                    // Value is bounded from 1 to 10000 by the control's Minimum and Maximum, so
                    // the decimal-to-int conversion cannot overflow.
                    pl.m_qtyClientComputers = Convert.ToInt32(numNoOfComputers.Value);
                    pl.m_qtyMFPs = Convert.ToInt32(numNoOfMfps.Value);
                    pl.m_additionalData = txtSdAdditionalData.Text;
                    pl.m_emailAddress = txtSdEmail.Text;
                    pl.m_installationID = txtInstallationId.Text;
                }


            }
            else
            {
                pl.m_serialNumber = currentDetails.prodSerialNumber;
                pl.ProcessSerialNumber(currentDetails.prodSerialNumber);
                pl.m_companyName = currentDetails.company;
                pl.m_userName = currentDetails.contact;
                pl.m_postalAddress = currentDetails.street;
                pl.m_city = currentDetails.city;
                pl.m_state = currentDetails.state;
                pl.m_postcode = currentDetails.postcode;
                pl.m_region = currentDetails.region;
                pl.m_telephone = currentDetails.phone;
                // The stored counts are strings, so Convert.ToInt32 throws if either is not
                // numeric.
                pl.m_qtyClientComputers = Convert.ToInt32(currentDetails.noOfComputers);
                pl.m_qtyMFPs = Convert.ToInt32(currentDetails.noOfMfps);
                pl.m_additionalData = currentDetails.additionalData;
                pl.m_emailAddress = currentDetails.email;
                pl.m_installationID = currentDetails.installationId;
            }

        }

        /// <summary>
        /// Rebuilds lvProducts and allDetails together from the licence values in the registry.
        /// Row i of the list and allDetails[i] describe the same product. productCount tracks that
        /// index and grows only when a row is added. The previously selected index is reloaded
        /// afterwards, but the row itself is not reselected.
        /// </summary>
        private void formatProductList()
        {
            int index = 0;
            try
            {
                // Read before Items.Clear removes the selection. Index 0 is used when nothing was
                // selected.
                ListView.SelectedListViewItemCollection selectedItems = lvProducts.SelectedItems;
                if (selectedItems.Count > 0)
                {
                    index = selectedItems[0].Index;
                }

                lvProducts.Items.Clear();
                allDetails.Clear();

                regUtil rg = new regUtil();
                RegistryKey regLM = Registry.LocalMachine;
                string softKeys = @"SOFTWARE\e-BRIDGE\Licensing\Licenses";
                int productCount = 0;
                // Each value under the Licenses key names one product. Empty names are skipped and
                // get no row.
                string[] licProducts = rg.readKeyValues(regLM, softKeys);
                foreach (string licProduct in licProducts)
                {
                    if (licProduct.Length > 0)
                    {
                        string licDetail = "";
                        // An instance with empty arguments is used only to read and decrypt the
                        // stored product info, and is disposed right after.
                        pl = new ProductLicensing("", "", "", "");
                        licDetail = pl.ReadProductInfoFromRegistryandDecrypt(licProduct);
                        pl.Dispose();
                        if (licDetail.Length > 0)
                        {
                            // The decrypted text is split on ^. Two parts are the license path and
                            // password. Four parts add the name and prefix in front. Five parts
                            // also add an alias file path at the end, which is split into folder
                            // and file name before loading.
                            string[] detailsArray = licDetail.Split('^');
                            // The row's first column shows the registry value name, not the
                            // product name from the decrypted data.
                            ListViewItem lvList = new ListViewItem(licProduct);
                            if (detailsArray.Length == 2)
                            {
                                pl = new ProductLicensing("", "", detailsArray[0], detailsArray[1]);
                                pl.LoadLicenseFile(false);
                                processLicenseDetails("", "", detailsArray[0], detailsArray[1]);
                            }
                            else if (detailsArray.Length == 4)
                            {
                                pl = new ProductLicensing(detailsArray[0], detailsArray[1], detailsArray[2], detailsArray[3]);
                                pl.LoadLicenseFile(false);
                                processLicenseDetails(detailsArray[0], detailsArray[1], detailsArray[2], detailsArray[3]);
                            }
                            else if (detailsArray.Length == 5)
                            {
                                pl = new ProductLicensing(detailsArray[0], detailsArray[1], detailsArray[2], detailsArray[3]);
                                pl.SetAliasFilePath(Path.GetDirectoryName(detailsArray[4]));
                                pl.SetAliasFileName(Path.GetFileName(detailsArray[4]));
                                pl.LoadLicenseFile(false);
                                processLicenseDetails(detailsArray[0], detailsArray[1], detailsArray[2], detailsArray[3]);
                            }
                            else
                            {
                                lblMsg.Text = "Unable to decrypt data for " + licProduct;
                            }
                            // currentDetails points at each product in turn while its row is
                            // built. After the loop, loadLicenseDetails sets it to the reselected
                            // entry.
                            currentDetails = allDetails[productCount];
                            //Node lock license
                            if (currentDetails.expirationType == "N")
                            {
                                // For type N, validity decides the row: Licensed with an empty
                                // status cell, or Unlicensed with an invalid-license note.
                                if (pl.IsValid() == false)
                                {
                                    string unLicensed = getLocalisedString("IDS_EBL_LIC_UNLICENSED", "Unlicensed");
                                    lvList.SubItems.Add(unLicensed);
                                    string invalidLicense = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_NOT_VALID", "Invalid license");
                                    lvList.SubItems.Add(invalidLicense);
                                }
                                else
                                {
                                    string strLicensed = getLocalisedString("IDS_EBL_LIC_LICSTATE_LICENSED", "Licensed");
                                    lvList.SubItems.Add(strLicensed);
                                    lvList.SubItems.Add("");
                                }
                                txtInstallationId.Text = pl.GetInstallationID();
                            }
                            //Unit locked license
                            else if (currentDetails.expirationType == "E")
                            {
                                string expired = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_EXPIRED", "Expired");
                                string licensed = getLocalisedString("IDS_EBL_LIC_LICSTATE_LICENSED", "Licensed");
                                string unLicensed = getLocalisedString("IDS_EBL_LIC_UNLICENSED", "Unlicensed");
                                string unitLocked = getLocalisedString("IDS_EBL_LIC_UNIT_LOCKED", "Unit Locked");
                                string unitRemain = getLocalisedString("IDS_EBL_LIC_REMAIN_UNIT", "units remaining");

                                // Expiry is checked before validity. A valid unit-locked license
                                // shows GetUnitsRemaining, for example 5 units remaining.
                                if (pl.IsExpired() == true)
                                {
                                    lvList.SubItems.Add(unitLocked);
                                    lvList.SubItems.Add(expired);
                                }
                                else if (pl.IsValid() == true)
                                {
                                    lvList.SubItems.Add(unitLocked);
                                    string unitsRemainging = pl.GetUnitsRemaining().ToString();
                                    lvList.SubItems.Add(unitsRemainging + " " + unitRemain);
                                }
                                else
                                {
                                    lvList.SubItems.Add(unLicensed);
                                }
                                txtInstallationId.Text = pl.GetInstallationID();

                            }
                            //Time locked license
                            else if (currentDetails.expirationType == "P")
                            {
                                string expired = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_EXPIRED", "Expired");
                                string licensed = getLocalisedString("IDS_EBL_LIC_LICSTATE_LICENSED", "Licensed");
                                string unLicensed = getLocalisedString("IDS_EBL_LIC_UNLICENSED", "Unlicensed");
                                string timeLocked = getLocalisedString("IDS_EBL_LIC_TIME_LOCKED", "Time Locked");
                                string remainDate = getLocalisedString("IDS_EBL_LIC_REMAIN_DATE", "Expiry Date is: ");
                                string daysRemains = getLocalisedString("IDS_EBL_LIC_TRIAL_REMAIN", "days remaining");

                                // Expiry is checked before validity here too. A valid license
                                // shows its days left and expiry date, for example 12 days
                                // remaining. Expiry Date is: followed by the text from GetExpiry.
                                if (pl.IsExpired() == true)
                                {
                                    lvList.SubItems.Add(timeLocked);
                                    lvList.SubItems.Add(expired);
                                }
                                else if (pl.IsValid() == true)
                                {
                                    lvList.SubItems.Add(timeLocked);
                                    string daysRemaining = pl.GetDaysRemaining().ToString();
                                    string expiryDate = pl.GetExpiry();
                                    if (remainDate != "" && daysRemains != "")
                                    {
                                        remainDate = remainDate + expiryDate;
                                        lvList.SubItems.Add(daysRemaining + " " + daysRemains + ". " + remainDate);
                                    }
                                    else
                                    {
                                        lvList.SubItems.Add(daysRemaining + "days remaining. Expiry Date is:" + expiryDate);
                                    }
                                    txtInstallationId.Text = pl.GetInstallationID();
                                }
                                else
                                {
                                    lvList.SubItems.Add(unLicensed);
                                }
                                txtInstallationId.Text = pl.GetInstallationID();
                            }
                            //Trial
                            else if (currentDetails.expirationType == "D")
                            {
                                string trial = getLocalisedString("IDS_EBL_LIC_TRIAL", "Trial");
                                string expired = getLocalisedString("IDS_EBL_LIC_PL_LICENSE_EXPIRED", "Expired");
                                string unLicensed = getLocalisedString("IDS_EBL_LIC_UNLICENSED", "Unlicensed");
                                string invalidTrial = getLocalisedString("IDS_EBL_LIC_INVALIDTRIALLICENSE", "Invalid trial license");
                                // For a trial, expiry is checked first, then validity. A valid
                                // trial whose stored daysRemaining is exactly "0" still shows
                                // Expired.
                                if (pl.IsExpired() == true)
                                {
                                    lvList.SubItems.Add(trial);
                                    lvList.SubItems.Add(expired);
                                }
                                else if (pl.IsValid() == false)
                                {
                                    lvList.SubItems.Add(unLicensed);
                                    lvList.SubItems.Add(invalidTrial);
                                }
                                else
                                {
                                    lvList.SubItems.Add(trial);
                                    if (currentDetails.daysRemaining == "0")
                                    {
                                        lvList.SubItems.Add(expired);
                                    }
                                    else
                                    {
                                        string daysRemaining = getLocalisedString("IDS_EBL_LIC_TRIAL_REMAIN", "days remaining");
                                        lvList.SubItems.Add(currentDetails.daysRemaining + " " + daysRemaining);
                                    }

                                }
                                txtInstallationId.Text = "";
                            }
                            else
                            {
                                // Any other expiration type gets a not-loaded state and an empty
                                // status cell.
                                string licNotLoaded = getLocalisedString("IDS_EBL_LIC_LICENSENOTLOADED", "License not loaded");
                                lvList.SubItems.Add(licNotLoaded);
                                lvList.SubItems.Add("");
                                txtInstallationId.Text = "";
                            }
                            lvProducts.Items.Add(lvList);
                            // pl is disposed for every row that is added and is reassigned for the
                            // next product.
                            pl.Dispose();
                            productCount = productCount + 1;
                        }
                    }
                }
                if (allDetails.Count > 0)
                {
                    // Reloads the previously selected index. If the rebuilt list is shorter,
                    // loadLicenseDetails leaves the fields empty.
                    loadLicenseDetails(index);
                }
                else
                {
                    string licNotInstalled = getLocalisedString("IDS_EBL_LIC_LICENSENOTINSTALLED", "No licensed products installed");
                    // With no products, the fields keep their previous content and lblMsg reports
                    // that nothing is installed.
                    lblMsg.Text = licNotInstalled;
                }

            }
            catch (Exception ex)
            {
                // Without an IDS_EBL_LIC_PL_ERROR entry, the fixed English text is shown.
                // Otherwise the two localised strings and the exception message are joined with no
                // separators.
                string str1 = getLocalisedString("IDS_EBL_LIC_PL_ERROR", "");
                string str2 = getLocalisedString("IDS_EBL_LIC_PL_PRODUCT_INVALID", "Invalid serial number for this product");
                if (str1 == "")
                {
                    lblMsg.Text = "Error loading product licenses - " + ex.Message;
                }
                else
                {
                    lblMsg.Text = str1 + str2 + ex.Message;
                }
            }
        }

        /// <summary>
        /// Resets every Site Details input, and the numeric boxes go back to 1, their minimum.
        /// Clearing the serial raises TextChanged, which disables the additional data box until a
        /// valid serial is set.
        /// </summary>
        private void clearFields()
        {
            try
            {
                txtRkSerialNumber.Text = "";
                txtSdCompany.Text = "";
                txtSdContact.Text = "";
                txtSdAddress1.Text = "";
                txtSdCity.Text = "";
                txtSdState.Text = "";
                txtSdPostcode.Text = "";
                txtSdPhone.Text = "";
                txtSdContact.Text = "";
                numNoOfComputers.Text = "1";
                numNoOfMfps.Text = "1";
                txtSdAdditionalData.Text = "";
                txtSdEmail.Text = "";
                txtSdConfirmEmail.Text = "";
                txtSdRegion.Text = "";
                txtInstallationId.Text = "";
                txtSdAdditionalData.Text = "";

            }
            catch (Exception ex)
            {
                lblMsg.Text = "clearFields - " + ex.Message;
            }
        }

        /// <summary>
        /// Checks the mandatory inputs in screen order and focuses the first one that fails, which
        /// takes the user straight to it. Contact, street, city, state, postcode and region are not
        /// checked.
        /// </summary>
        private bool allFieldsCompleted()
        {
            try
            {
                if (txtRkSerialNumber.Text.Length == 0)
                {
                    txtRkSerialNumber.Focus();
                    return false;
                }
                if (txtSdCompany.Text.Length == 0)
                {
                    txtSdCompany.Focus();
                    return false;
                }
                if (txtSdPhone.Text.Length == 0)
                {
                    txtSdPhone.Focus();
                    return false;
                }
                if (txtSdEmail.Text.Length == 0)
                {
                    txtSdEmail.Focus();
                    return false;
                }
                if (txtSdConfirmEmail.Text.Length == 0)
                {
                    txtSdConfirmEmail.Focus();
                    return false;
                }
                if (txtSdConfirmEmail.Text != txtSdEmail.Text)
                {
                    txtSdConfirmEmail.Focus();
                    return false;
                }
                // Tests the displayed Text, so a box the user has emptied or typed 0 into is
                // caught even though the control keeps a value in range.
                if (numNoOfMfps.Text.Length == 0 || numNoOfMfps.Text == "0")
                {
                    numNoOfMfps.Focus();
                    return false;
                }
                if (numNoOfComputers.Text.Length == 0 || numNoOfComputers.Text == "0")
                {
                    numNoOfComputers.Focus();
                    return false;
                }
                // The box is required only while TextChanged has it enabled, which happens for
                // domain and subnet licenses.
                if (txtSdAdditionalData.Text.Length == 0 && txtSdAdditionalData.Enabled == true)
                {
                    txtSdAdditionalData.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any error counts as incomplete, so the calling handler stops with its
                // complete-all-fields message.
                lblMsg.Text = "allFieldsComplete - " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the first gateway of the first adapter that has one, in the order
        /// GetAllNetworkInterfaces lists them, whatever that adapter's state or address family.
        /// Returns an empty string when no adapter has a gateway.
        /// </summary>
        private string getFirstGatewayAddress()
        {
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface adapter in nics)
            {
                IPInterfaceProperties properties = adapter.GetIPProperties();

                GatewayIPAddressInformationCollection addresses = properties.GatewayAddresses;
                if (addresses.Count > 0)
                {
                    foreach (GatewayIPAddressInformation address in addresses)
                    {
                        // Returns on the first item, so the loop body runs at most once.
                        return address.Address.ToString();
                    }
                }
            }
            return "";
        }

        #endregion

        /// <summary>
        /// When nothing is selected, row 0 is loaded. This happens when a row is deselected before
        /// the next is selected; the following event for the new row then loads that row instead.
        /// </summary>
        private void lvProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ListView.SelectedListViewItemCollection selectedItems = lvProducts.SelectedItems;
                if (selectedItems.Count > 0)
                {

                    loadLicenseDetails(selectedItems[0].Index);
                }
                else
                {
                    loadLicenseDetails(0);
                }
                // Clears the status message whenever the selection changes, including the first
                // selection made by the constructor.
                lblMsg.Text = "";
            }
            catch (Exception ex)
            {
                lblMsg.Text = "lvProducts_SelectedIndexChanged - " + ex.Message;
            }

        }


        /// <summary>
        /// Set by txtSdPhone_KeyDown and read by txtSdPhone_KeyPress, which WinForms raises after
        /// KeyDown for the same keystroke.
        /// </summary>
        private bool nonNumberEntered;
        /// <summary>
        /// Accepts digits from either the top row or the keypad, backspace, and + only while the
        /// box is empty. Every other key that produces a character is flagged so KeyPress can
        /// discard it.
        /// </summary>
        private void txtSdPhone_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            // Determine whether the keystroke is a number from the top of the keyboard.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                // Determine whether the keystroke is a number from the keypad.
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    // Determine whether the keystroke is a backspace.
                    if (e.KeyCode != Keys.Back)
                    {
                        // A non-numerical keystroke was pressed.
                        // Set the flag to true and evaluate in KeyPress event.
                        nonNumberEntered = true;
                    }
                }
            }
            //Allow a "+" as the first character
            if (e.KeyCode == Keys.Add || (e.KeyCode == Keys.Oemplus && Control.ModifierKeys == Keys.Shift))
            {
                // Accepts keypad Add, or Shift with the Oemplus key, only as the first character.
                // ModifierKeys must be exactly Shift, so Ctrl+Shift+Oemplus is still flagged.
                if (txtSdPhone.Text == "")
                {
                    nonNumberEntered = false;
                }
            }
        }

        /// <summary>
        /// Keys that produce no character, such as Delete or the arrows, raise no KeyPress and so
        /// are never blocked here.
        /// </summary>
        private void txtSdPhone_KeyPress(object sender, KeyPressEventArgs kpe)
        {
            try
            {
                if (nonNumberEntered == true)
                {
                    // Stop the character from being entered into the control since it is non-numerical.
                    kpe.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // Only reports an error in lblMsg; the keystroke itself is already settled by this
                // point.
                lblMsg.Text = "txtSdPhone_KeyPress - " + ex.Message;
            }

        }

    }
}
