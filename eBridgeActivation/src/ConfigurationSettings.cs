/*
 * Lets the user pick a display language from the folders under Program
 * Files\e-BRIDGE\Licensing\languages and enter proxy server, user and password, then relabels the
 * dialog from that language's strings.dtd file. Construction runs LoadCmbbox, which fills the
 * combo box and writes the chosen "Language" and "Index" values to
 * HKLM\SOFTWARE\e-BRIDGE\Licensing\Settings, and then LocaliseStringsForDialog, which reads
 * "Language" back to find the folder. OK writes the current selection and relabels through
 * updateLocaliseStringsForDialog; Cancel clears the proxy fields and restores the selection saved
 * in "Index". Both buttons hide the form rather than close it. Every method catches all exceptions
 * and shows the message in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.Globalization;
using System.IO;

namespace eBridgeActivation
{
    public partial class ConfigurationSettings : Form
    {
        /// <summary>
        /// Builds the hidden dialog; the order of the three calls matters because each depends on
        /// the one before it.
        /// </summary>
        public ConfigurationSettings()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates cmbLanguage, and before
            // LocaliseStringsForDialog, because it writes the "Language" value that the
            // localisation step reads.
            LoadCmbbox();

            LocaliseStringsForDialog();

            // The form is hidden again by both buttons instead of being closed, so the instance
            // and its public proxy text boxes outlive each showing.
            this.Visible = false;
        }

        /// <summary>
        /// Discards the user's edits: empties the three proxy fields and puts the combo box back to
        /// the last saved selection.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Clearing the public text boxes means code outside the class that reads them after
            // Cancel sees empty strings.
            txtProxyName.Text = "";
            txtProxyPwd.Text = "";
            txtProxyUser.Text = "";

            try
            {
                //... Load the language selection in language selection combobox
                regUtil regMgr = new regUtil();
                RegistryKey regKey = Registry.LocalMachine;
                string strCreateSubKey = "SOFTWARE\\e-BRIDGE\\Licensing\\Settings";
                //... value name to store text
                string strKeyName = "Language";
                string strOutput = regMgr.readRegVal(regKey, strCreateSubKey, strKeyName);

                //... value name to store index
                strKeyName = "Index";
                // "Index" holds the combo position saved by LoadCmbbox or okButton_Click, so
                // restoring it undoes any selection made since the last save.
                string strIndexOutput = regMgr.readRegVal(regKey, strCreateSubKey, strKeyName);
                // Text that is not a number makes Convert.ToInt16 throw; the catch shows the
                // message and the dialog is still hidden below.
                cmbLanguage.SelectedIndex = Convert.ToInt16(strIndexOutput);

               
            }
            catch (Exception ex)
            {
                 MessageBox.Show(ex.Message);
            }
            // Runs after the try/catch, so Cancel hides the dialog even when restoring the
            // selection failed.
            this.Visible = false;
        }

        /// <summary>
        /// Saves the selected language as two registry values and relabels the dialog in that
        /// language; the proxy fields are left as typed.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {

                regUtil regMgr = new regUtil();
                RegistryKey regKey = Registry.LocalMachine;
                // createRegKey takes the parent path and the subkey name separately; together they
                // give the SOFTWARE\e-BRIDGE\Licensing\Settings path the readers in this class
                // open in one piece.
                string strCreateSubKey = @"SOFTWARE\e-BRIDGE\Licensing";
                string strSubKey = "Settings";
                string strKeyName = "Language";
                // The items are KeyValuePair<string, string> entries from LoadCmbbox, whose
                // ToString gives "[key, value]", for example "[de, German]"; the readers cut the
                // key back out of this text. With no selection SelectedItem is null, ToString
                // throws and nothing is written.
                string strKeyValue = cmbLanguage.SelectedItem.ToString();
                //... storing whole value pair (text and value as in kvp)
                regMgr.createRegKey(regKey, strCreateSubKey, strSubKey, strKeyName, strKeyValue);

                //... needed to get localise the strings
                strKeyName = "Index";
                // The position is stored as decimal text, which cancelButton_Click converts back
                // with Convert.ToInt16.
                strKeyValue = cmbLanguage.SelectedIndex.ToString();
                // Both values are written before the relabel call because
                // updateLocaliseStringsForDialog reads "Language" back from the registry rather
                // than from the combo box.
                regMgr.createRegKey(regKey, strCreateSubKey, strSubKey, strKeyName, strKeyValue);

                //...assigns strings to the controls
                updateLocaliseStringsForDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Placed after the catch, so the dialog hides whether or not saving succeeded.
            this.Visible = false;
        }

        /// <summary>
        /// Relabels the dialog after OK: reads the saved "Language" value, turns it into a folder
        /// name, and copies texts for known IDS_EBL_LIC_* tags from that folder's strings.dtd onto
        /// the form's labels, buttons and title. Differs from LocaliseStringsForDialog in its
        /// fallback when no key can be cut out and in also mapping Chinese names.
        /// </summary>
        private void updateLocaliseStringsForDialog()
        {
            //... add here to localise strings
            try
            {
                string strChooseLang = "";
                string strLocalise = "";

                //... 1. The current culture as defined by the application is picked (check that the resource files for the
                //       culture is available in the specified path
                string strCurCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToLower();

                //... 2. User selection is an override if it exists
                regUtil regMgr = new regUtil();
                RegistryKey regKey = Registry.LocalMachine;
                string strCreateSubKey = "SOFTWARE\\e-BRIDGE\\Licensing\\Settings";
                //... value name to store text
                string strKeyName = "Language";
                string strOutput = regMgr.readRegVal(regKey, strCreateSubKey, strKeyName);

                // An empty value leaves strLocalise empty, so the path built below is the
                // languages folder itself.
                if (strOutput.ToString() != "")
                {
                    // Cuts the key out of the "[key, value]" text: for "[de, German]" the comma is
                    // at 3, iStrVal is 2 and Substring(1, 2) gives "de".
                    int iStrVal = strOutput.IndexOf(",") - 1;
                    strChooseLang = strOutput.Substring(1, iStrVal);
                    if (strChooseLang.ToString() != "")
                    {
                        strLocalise = strChooseLang;
                    }
                    else
                    {
                         // When nothing sits between '[' and the comma, the combo box's current
                         // item text is used instead.
                         strLocalise = cmbLanguage.SelectedItem.ToString();
                    }
                }


                //... 3. When no registry and no valid resource files for a culture, pick default language resource and then use default embedded strings
                //...  for whatever tags are not found in the resource files

                //... check if the resource files for the specific culture is available. If yes, then localise to the
                //   that culture else use default en
                string strApp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                string strBaseLangPath = strApp + "\\e-BRIDGE\\Licensing\\languages\\";
                if (strCurCulture.Contains("ja-jp"))
                {
                    strCurCulture = "ja";
                }
                else if (strLocalise.Contains("ja-jp"))
                {
                    strLocalise = "ja";
                }

                //... check for translation as per registry
                if(strLocalise.Contains("zh-cn"))
                {
                    // Any value containing zh-cn or zh-tw is reduced to exactly that folder name.
                    strLocalise = "zh-cn";
                }
                else if (strLocalise.Contains("zh-tw"))
                {
                    strLocalise = "zh-tw";
                }

                // For strLocalise "de" this gives ...\e-BRIDGE\Licensing\languages\de.
                string strLangPath = strBaseLangPath + strLocalise;

                // A missing folder or a missing strings.dtd leaves every text as it is, so the
                // designer's English texts or earlier translations stay.
                if (System.IO.Directory.Exists(strLangPath))
                {
                    //... update the strings of this dialog from the language file.
                    //... assumes that dir name is en-US, de, etc are the culture language
                    string strFileName = strLangPath + "\\strings.dtd";
                    if (System.IO.File.Exists(strFileName))
                    {
                        string strInputLine = "", strInputString = "", strTag = "", strValue = "";
                        // Strips the quotes and any leftover angle brackets around the text cut
                        // out of a line.
                        char[] charsToTrim = { '<', '>', '"'};

                        // The using statement covers the whole while loop, so the file is closed
                        // once the last line has been read or an exception leaves the loop.
                        using (System.IO.StreamReader objReader = new System.IO.StreamReader(strFileName))
                        while (!objReader.EndOfStream)
                        {
                            strInputLine = "";
                            strInputString = "";
                            // Each line is tested against every tag below in turn, so one line can
                            // set more than one control if it contains several tag names.
                            strInputLine = objReader.ReadLine();

                            //Title
                            if (strInputLine.Contains("IDS_EBL_LIC_CONFIGURE_SETTINGS"))
                            {
                                strTag = "IDS_EBL_LIC_CONFIGURE_SETTINGS";
                                strInputString = strInputLine.ToString();
                                // Expects the tag to follow '<' with one separator before the
                                // text. For <IDS_EBL_LIC_OK "OK">, '<' is at 0, iStrVal is 0 + 14
                                // + 1 = 15 and '>' is at 20, so Substring(16, 4) yields "OK" with
                                // its quotes, which Trim removes.
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                // An empty translation keeps the current text rather than blanking
                                // the control.
                                if (strValue != "")
                                {
                                    this.Text = strValue;
                                }
                            }

                            //... Choose a language
                            if (strInputLine.Contains("IDS_EBL_LIC_SETTING_LANGUAGE") && !strInputLine.Contains("IDS_EBL_LIC_SETTING_LANGUAGE_"))
                            {
                                // The second test rejects lines whose tag only begins with this
                                // name followed by an underscore, so longer tags sharing the
                                // prefix do not overwrite these labels.
                                strTag = "IDS_EBL_LIC_SETTING_LANGUAGE";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblLanguages.Text = strValue;
                                    // One translated string is used for both the heading label and
                                    // the label beside the combo box.
                                    lblLanguageSelection.Text = strValue;
                                }
                            }

                            //... Proxy Settings
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_SETTINGS"))
                            {
                                // Same cutting as for the title; the text goes to the heading
                                // above the proxy fields.
                                strTag = "IDS_EBL_LIC_PROXY_SETTINGS";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxySettings.Text = strValue;
                                }
                            }

                            //... Enter proxy details
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_DETAILS"))
                            {
                                // Sets the hint line shown above the proxy text boxes.
                                strTag = "IDS_EBL_LIC_PROXY_DETAILS";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyDetail.Text = strValue;
                                }
                            }

                            //...Proxy Server
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_SERVER"))
                            {
                                // Labels the server text box; the text box contents are not
                                // touched.
                                strTag = "IDS_EBL_LIC_PROXY_SERVER";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyName.Text = strValue;
                                }
                            }

                            //... Proxy User
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_USER"))
                            {
                                // Labels the user text box, using the same offsets from '<' and
                                // '>' as every other tag.
                                strTag = "IDS_EBL_LIC_PROXY_USER";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyUser.Text = strValue;
                                }
                            }

                            //... Proxy Password
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_PASSWD"))
                            {
                                // Labels the masked password text box.
                                strTag = "IDS_EBL_LIC_PROXY_PASSWD";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyPwd.Text = strValue;
                                }
                            }

                            //... OK button
                            if (strInputLine.Contains("IDS_EBL_LIC_OK"))
                            {
                                // Any line containing this name matches, and the text becomes the
                                // OK button's caption.
                                strTag = "IDS_EBL_LIC_OK";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    okButton.Text = strValue;
                                }
                            }

                            //... Cancel Button
                            if (strInputLine.Contains("IDS_EBL_LIC_CANCEL"))
                            {
                                // Sets the Cancel button's caption from the same kind of line.
                                strTag = "IDS_EBL_LIC_CANCEL";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    cancelButton.Text = strValue;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A line lacking '<' or '>' can give Substring a negative start or length and
                // throw; the message is shown, reading stops, and texts already set keep their new
                // values.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Relabels the dialog when it is built, using the "Language" value LoadCmbbox has just
        /// written. Falls back to the thread culture name when no key can be cut from that value,
        /// and maps only Japanese names to a different folder.
        /// </summary>
        private void LocaliseStringsForDialog()
        {
            //... add here to localise strings
            try
            {
                //... 1. The current culture as defined by the application is picked (check that the resource files for the
                //       culture is available in the specified path
                string strCurCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToLower();

                //... 2. User selection is an override if it exists
                regUtil regMgr = new regUtil();
                RegistryKey regKey = Registry.LocalMachine;
                string strCreateSubKey = "SOFTWARE\\e-BRIDGE\\Licensing\\Settings";
                //... value name to store text
                string strKeyName = "Language";
                // This value was written moments earlier by LoadCmbbox in the constructor, so it
                // reflects the preselected item.
                string strOutput = regMgr.readRegVal(regKey, strCreateSubKey, strKeyName);
                string strChooseLang = "";
                string strLocalise = "";
                if (strOutput.ToString() != "")
                {
                    // Same key cutting as in updateLocaliseStringsForDialog: "[fr, French]" gives
                    // comma index 3, length 2 and key "fr".
                    int iStrVal = strOutput.IndexOf(",") - 1;
                    strChooseLang = strOutput.Substring(1, iStrVal);
                    if (strChooseLang.ToString() != "")
                    {
                        strLocalise = strChooseLang;
                    }
                    else
                    {
                        // Thread culture name in lower case, such as "fr-fr"; when the registry
                        // value itself is empty, strLocalise stays empty instead.
                        strLocalise = strCurCulture;
                    }
                }


                //... 3. When no registry and no valid resource files for a culture, pick default language resource and then use default embedded strings
                //...  for whatever tags are not found in the resource files

                //... check if the resource files for the specific culture is available. If yes, then localise to the
                //   that culture else use default en
                string strApp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                string strBaseLangPath = strApp + "\\e-BRIDGE\\Licensing\\languages\\";
                // Built before the Japanese check, so that branch has to rebuild it.
                string strLangPath = strBaseLangPath + strLocalise;
                if (strLocalise.Contains("ja-jp"))
                {
                    strLocalise = "ja";
                    // Any key containing ja-jp is sent to the "ja" folder, and the path is
                    // recomputed because it already held the longer name.
                    strLangPath = strBaseLangPath + strLocalise;
                }

                // Without the folder or its strings.dtd the designer texts stay in place.
                if (System.IO.Directory.Exists(strLangPath))
                {
                    //... update the strings of this dialog from the language file.
                    //... assumes that dir name is en-US, de, etc are the culture language
                    string strFileName = strLangPath + "\\strings.dtd";
                    if (System.IO.File.Exists(strFileName))
                    {
                        string strInputLine = "", strInputString = "", strTag = "", strValue = "";
                        char[] charsToTrim = { '<', '>', '"' };

                        // The reader is disposed when the loop ends or an exception leaves it.
                        using (System.IO.StreamReader objReader = new System.IO.StreamReader(strFileName))
                        while (!objReader.EndOfStream)
                        {
                            strInputLine = "";
                            strInputString = "";
                            strInputLine = objReader.ReadLine();

                            //Title
                            if (strInputLine.Contains("IDS_EBL_LIC_CONFIGURE_SETTINGS"))
                            {
                                strTag = "IDS_EBL_LIC_CONFIGURE_SETTINGS";
                                strInputString = strInputLine.ToString();
                                // For <IDS_EBL_LIC_CONFIGURE_SETTINGS "Settings">, iStrVal is 0 +
                                // 30 + 1 = 31 and '>' is at 42, so Substring(32, 10) gives the
                                // quoted text, trimmed to Settings, which becomes the window
                                // title.
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    this.Text = strValue;
                                }
                            }

                            //... Choose a language
                            if (strInputLine.Contains("IDS_EBL_LIC_SETTING_LANGUAGE") && !strInputLine.Contains("IDS_EBL_LIC_SETTING_LANGUAGE_"))
                            {
                                // Matched only when the tag is not followed by an underscore, as
                                // in updateLocaliseStringsForDialog.
                                strTag = "IDS_EBL_LIC_SETTING_LANGUAGE";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblLanguages.Text = strValue;
                                    lblLanguageSelection.Text = strValue;
                                }
                            }

                            //... Proxy Settings
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_SETTINGS"))
                            {
                                strTag = "IDS_EBL_LIC_PROXY_SETTINGS";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxySettings.Text = strValue;
                                }
                            }

                            //... Enter proxy details
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_DETAILS"))
                            {
                                strTag = "IDS_EBL_LIC_PROXY_DETAILS";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyDetail.Text = strValue;
                                }
                            }

                            //...Proxy Server
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_SERVER"))
                            {
                                strTag = "IDS_EBL_LIC_PROXY_SERVER";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyName.Text = strValue;
                                }
                            }

                            //... Proxy User
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_USER"))
                            {
                                strTag = "IDS_EBL_LIC_PROXY_USER";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyUser.Text = strValue;
                                }
                            }

                            //... Proxy Password
                            if (strInputLine.Contains("IDS_EBL_LIC_PROXY_PASSWD"))
                            {
                                strTag = "IDS_EBL_LIC_PROXY_PASSWD";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    lblProxyPwd.Text = strValue;
                                }
                            }

                            //... OK button
                            if (strInputLine.Contains("IDS_EBL_LIC_OK"))
                            {
                                strTag = "IDS_EBL_LIC_OK";
                                strInputString = strInputLine.ToString();
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    okButton.Text = strValue;
                                }
                            }

                            //... Cancel Button
                            if (strInputLine.Contains("IDS_EBL_LIC_CANCEL"))
                            {
                                strTag = "IDS_EBL_LIC_CANCEL";
                                strInputString = strInputLine.ToString();
                                // For <IDS_EBL_LIC_CANCEL "Cancel">, iStrVal is 19 and '>' is at
                                // 28, so Substring(20, 8) gives "Cancel" with quotes before
                                // trimming.
                                int iStrVal = (strInputString.IndexOf("<") + strTag.Length) + 1;
                                int iEndVal = strInputString.IndexOf(">");
                                strValue = strInputString.Substring((iStrVal + 1), ((iEndVal - iStrVal) - 1));
                                strValue = strValue.Trim(charsToTrim);
                                if (strValue != "")
                                {
                                    cancelButton.Text = strValue;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a malformed line, ends the relabelling early; texts
                // already changed keep their values.
                MessageBox.Show(ex.Message);
            }

        }

        /*
        * Below function loads languages available for this app, based on the strings.dtd files available in the language folder
        * However, user can choose to ovveride the display.
        * 
        */
        private void LoadCmbbox()
        {
            // Failures here, such as a missing languages folder or a folder name CultureInfo does
            // not know, end the method in the catch before the combo box is filled and before any
            // registry value is written.
            try
            {
                // indexToSelect is the matched folder's position, englIndex the position of a
                // folder whose tag contains "en", and isCultureMatched tells which of them is
                // used.
                int indexToSelect = 0;
                int englIndex = 0;
                int count = 0;
                bool isCultureMatched = false;
                // strChkCulture is the culture to match folders against: the key saved in the
                // registry if one can be cut out, otherwise the thread culture.
                string strChkCulture = "";

                //... 1. The current culture as defined by the application is picked (check that the resource files for the
                //       culture is available in the specified path
                string strCurCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Name.ToLower();

                //... 2. User selection is an override if it exists
                regUtil regMgr = new regUtil();
                RegistryKey regKey = Registry.LocalMachine;
                string strCreateSubKey = "SOFTWARE\\e-BRIDGE\\Licensing\\Settings";
                //... value name to store text
                string strKeyName = "Language";
                string strOutput = regMgr.readRegVal(regKey, strCreateSubKey, strKeyName);
                string strChooseLang = "";
                if (strOutput.ToString() != "")
                {
                    // "[it, Italian]" gives comma index 3 and key "it"; an empty key falls back to
                    // the thread culture below.
                    int iStrVal = strOutput.IndexOf(",") - 1;
                    strChooseLang = strOutput.Substring(1, iStrVal);
                    if (strChooseLang.ToString() != "")
                    {
                        strChkCulture = strChooseLang;
                    }
                    else
                    {
                        strChkCulture = strCurCulture;
                    }
                }
                else
                {
                    // With no saved value, as on first run, the thread culture name such as
                    // "de-at" is used.
                    strChkCulture = strCurCulture;
                }

                //... new List to hold KVP as multiple entries have the same text with different data val (window vs raw)
                List<KeyValuePair<string, string>> listLang = new List<KeyValuePair<string, string>>();

                //...load languages when the dialog is launched. Based on available language folder.
                //... check if the resource files for the specific culture is available. If yes, then localise to the
                //   that culture else use default en
                string strApp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                string strLangPath = strApp + "\\e-BRIDGE\\Licensing\\languages\\";

                // Each language folder becomes one list entry, in the order returned, and count
                // tracks that entry's position.
                string[] langFolders = Directory.GetDirectories(strLangPath);
                foreach (string language in langFolders)
                {
                    //... obtain sub f|older is tehe culture name (refer above strLangPath)
                    string[] folderParts = language.Split(Path.DirectorySeparatorChar);
                    // The last path segment is the folder name, for example "de" or "zh-cn".
                    string strCulture = folderParts.Last();
                    //... the issue of No (Norway being selected due to string contains method). Pick direct name instead of no
                    if(strCulture.Equals("no-no"))
                    {
                        // "no-no" is given to CultureInfo as "no" and restored further down, so
                        // the list key keeps the folder's own name.
                        strCulture = "no";
                    }

                    // Throws for a folder name that is not a culture name, which ends the method
                    // in the catch.
                    CultureInfo culture = new CultureInfo(strCulture);
                    string languageName = culture.EnglishName;
                    //... workaround for certain languages like Mandarin?
                    if(languageName.Equals("Chinese (People's Republic of China)"))
                    {
                        // Replaces two English names with the longer wording shown in the list.
                        languageName = "Chinese (Simplified, PRC)";
                    }
                    else if (languageName.Equals("Chinese (Taiwan)"))
                    {
                        languageName = "Chinese (Traditional, Taiwan)";
                    }
                    //... workaround again for NO and Norway like NO?
                    if (strCulture.Equals("no"))
                    {
                        // Puts the folder name back so it can be found again from the saved key.
                        strCulture = "no-no";
                    }
                    // Key is the folder name (later the ValueMember), value is the English name
                    // shown to the user.
                    KeyValuePair<string, string> langNameValPair = new KeyValuePair<string, string>(strCulture, languageName);
                    listLang.Add(langNameValPair);

                    //... default selection is English
                    if (culture.IetfLanguageTag.ToLower().Contains("en"))
                    {
                        // Tested first, so a folder whose tag contains "en" is never taken as the
                        // culture match; with several, the last one wins.
                        englIndex = count;
                    }
                    // A folder named by the language alone, such as "de", is taken for a regional
                    // culture such as de-de unless a folder matching the culture is found.
                    else if (culture.IetfLanguageTag.ToLower().Contains(strChkCulture) || (!isCultureMatched && strChkCulture.StartsWith(culture.IetfLanguageTag.ToLower() + "-")))
                    {
                        // An exact or contained match may replace an earlier one, but the prefix
                        // rule applies only before any match. With strChkCulture "de-at" and a
                        // folder "de", "de-at".StartsWith("de-") is true, so "de" is chosen unless
                        // a later "de-at" folder matches directly.
                        indexToSelect = count;
                        isCultureMatched = true;
                    }
                    else if (culture.IetfLanguageTag.ToLower().Contains("no") && strChkCulture.Contains("no-no"))
                    {
                        // A saved or current culture of no-no selects the folder whose tag
                        // contains "no".
                        indexToSelect = count;
                        isCultureMatched = true;
                    }
                    else if ((culture.IetfLanguageTag.ToLower().Contains("ja") && strChkCulture.Contains("ja-jp"))) //...added due to the language above
                    {
                        // ja-jp selects a folder whose tag contains "ja".
                        indexToSelect = count;
                        isCultureMatched = true;
                    }
                    else if (culture.IetfLanguageTag.ToLower().Contains("zh") && strChkCulture.Contains("zh")) //...added due to SEA/also for china/taiwan
                    {
                        // Regional Chinese cultures without their own folder are sent to one:
                        // zh-hk and zh-mo to zh-tw, zh-sg to zh-cn. An exact zh-cn or zh-tw match
                        // is already taken by the branch above.
                        if (strChkCulture.Contains("zh-hk") && (culture.IetfLanguageTag.ToLower().Contains("zh-tw")))
                        {
                            indexToSelect = count;
                            isCultureMatched = true;
                        }
                        else if(strChkCulture.Contains("zh-mo") && (culture.IetfLanguageTag.ToLower().Contains("zh-tw")))
                        {
                            indexToSelect = count;
                            isCultureMatched = true;
                        }
                        else if(strChkCulture.Contains("zh-sg") && (culture.IetfLanguageTag.ToLower().Contains("zh-cn")))
                        {
                            indexToSelect = count;
                            isCultureMatched = true;
                        }
                    }
                    // Incremented for every folder, so count always equals the entry's index in
                    // listLang and in the combo box.
                    count++;
                }
                //...clear
                cmbLanguage.DataSource = null;
                // Items.Clear is not allowed while a DataSource is set, which is why DataSource is
                // set to null on the line before.
                cmbLanguage.Items.Clear();

                //...load
                cmbLanguage.DataSource = new BindingSource(listLang, null);
                // The list shows the English language name while the folder name serves as the
                // value.
                cmbLanguage.DisplayMember = "Value";
                cmbLanguage.ValueMember = "Key";
                // Falls back to the English folder when no culture matched; with no folders at all
                // the list is empty and setting index 0 throws into the catch.
                if (isCultureMatched)
                {
                    cmbLanguage.SelectedIndex = indexToSelect;
                }
                else
                {
                    cmbLanguage.SelectedIndex = englIndex;
                }

                //... store the initial selected item and index value in the registry, so that the process
                //    uses this key to grab the strings.dtd.
                strCreateSubKey = @"SOFTWARE\e-BRIDGE\Licensing";
                // Saves the preselection on every construction, so LocaliseStringsForDialog and a
                // later Cancel read this choice.
                string strSubKey = "Settings";
                strKeyName = "Language";
                // Stored in the same "[key, value]" text form as in okButton_Click, which the
                // readers parse.
                string strKeyValue = cmbLanguage.SelectedItem.ToString();
                regMgr.createRegKey(regKey, strCreateSubKey, strSubKey, strKeyName, strKeyValue);

                //... these values are to localise the strings
                strKeyName = "Index";
                strKeyValue = cmbLanguage.SelectedIndex.ToString();
                regMgr.createRegKey(regKey, strCreateSubKey, strSubKey, strKeyName, strKeyValue);
                
            }
            catch (Exception ex)
            {
                // Shows the message only; the dialog is still built, with the combo box possibly
                // empty.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the new selection into locals without changing any state; a choice reaches the
        /// registry and the labels only through okButton_Click.
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iSelIndex = cmbLanguage.SelectedIndex;
            object sText = cmbLanguage.SelectedItem;
        }
    }

}
