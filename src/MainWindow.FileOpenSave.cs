/*
 * Loads and saves the window's input values as XML files whose root element is teslamap with a ver
 * attribute. Open checks the chosen file's extension, parses it with DTDs prohibited and requires
 * ver to be "1". It then sets the metric or standard mode, copies each named element into its text
 * box and reruns the calculation methods. Save writes the same element names back from the boxes,
 * and Save As picks a new path and then calls SaveFile. All three share strFileName,
 * strOriginalFileName (the name restored after a failure), strMessageLog and the enabled state of
 * SaveToolStripMenuItem.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using System.Xml;
using System.IO;

namespace TeslaMap9._0._0
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Every failure after the dialog restores strFileName from strOriginalFileName, so the
        /// window keeps the name of the design it already had.
        /// </summary>
        private void OpenToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns a nullable bool, and only true means the user confirmed; false
            // and null both leave everything unchanged.
            bool? result;
            // Starts empty so that if GetExtension throws, the later comparison sees "" and
            // rejects the file instead of working on a null.
            string extension = "";

            // The all-files choice only widens what the dialog lists; the extension check below
            // still rejects anything that is not .xml.
            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = "XML Files (*.xml)|*.xml|All files (*.*)|*.*"
            };

            // Show the Dialog.
            // If the user clicked OK in the dialog and an .xml file was selected, open it.
            try
            {
                // If the dialog cannot be shown, the error is only logged and the handler returns
                // before any field is touched.
                result = ofd.ShowDialog();
            }
            catch (InvalidOperationException)
            {
                strMessageLog += "\r\n" + "InvalidOperationException Error ShowDialog() OpenToolStripMenuItem_Click.";
                return;
            }
            if (result == true)
            {
                // A blank current name is not backed up, so an earlier backup survives and a later
                // rollback still has a real name to return to.
                if (!string.IsNullOrWhiteSpace(strFileName))
                {
                    strOriginalFileName = strFileName;
                }
                //Get the path of specified file.
                strFileName = ofd.FileName;
                // Get filename extension.
                try
                {
                    // After a failed lookup, extension stays "" and the check below rejects the
                    // file.
                    extension = Path.GetExtension(strFileName);
                }
                catch (ArgumentException)
                {
                    strFileName = strOriginalFileName;
                    strMessageLog += "\r\n" + "ArgumentException Error Path.GetExtension(strFileName) OpenToolStripMenuItem_Click.";
                }
                // The comparison ignores case, so "Design.XML" is accepted, while "design.txt"
                // gets a warning and the previous name is restored.
                if (!extension.Equals(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("Sorry, the file must be in .xml format. The file cannot be opened.", "Open Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    strMessageLog += "\r\n" + "A .xml file could not be opened. Incorrect file format.";
                    strFileName = strOriginalFileName;
                }
                else
                {
                    try
                    {
                        // DtdProcessing.Prohibit makes the reader throw when the file contains a
                        // DTD, and the outer catch reports that exception. The using block closes
                        // the file once loading is done.
                        using (XmlReader xmlReader = new XmlTextReader(strFileName) { DtdProcessing = DtdProcessing.Prohibit })
                        {
                            // Load XML document from a file.
                            XmlDocument xmlDoc = new XmlDocument();
                            try
                            {
                                // A load failure returns before any control has changed, so the
                                // boxes still show the previous design.
                                xmlDoc.Load(xmlReader);
                            }
                            catch (Exception oops)
                            {
                                MessageBox.Show("Sorry, I could not open the file: " + strFileName + "\r\n"
                                                + oops.Message, "Open Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                strMessageLog += "\r\n" + "could not open the .xml file. Error: " + oops;
                                strFileName = strOriginalFileName;
                                return;
                            }
                            // Verify file
                            string strVer = "";
                            try
                            {
                                // If the root is not teslamap or has no ver attribute,
                                // SelectSingleNode yields null and reading Value throws; this
                                // catch reports that as an incorrect file format.
                                strVer = xmlDoc.SelectSingleNode("/teslamap/@ver").Value;
                            }
                            catch (Exception oops)
                            {
                                MessageBox.Show("Sorry, I could not open the file: " + strFileName + "\r\n"
                                                     + "Incorrect file format.\r\n" + oops.Message, 
                                                     "Open Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                strMessageLog += "\r\n" + "could not open the .xml file. Error: " + oops;
                                strFileName = strOriginalFileName;
                                return;
                            }
                            // This is a plain string comparison, so "1" passes while "1.0" or "2"
                            // is rejected as a version mismatch.
                            if (strVer != "1") {
                                MessageBox.Show("Sorry, I could not open the file: " + strFileName + "\r\n"
                                + "Version incompatibility.", "Open Error", MessageBoxButton.OK, MessageBoxImage.Error);
                                strMessageLog += "\r\n" + "could not open the .xml file. Version incompatibility.";
                                strFileName = strOriginalFileName;
                                return;
                            }
                            // Get the Metric / Standard info.
                            XmlNodeList nodeMetricStandard = xmlDoc.GetElementsByTagName("MetricStandard");
                            // Only the exact text "standard" selects standard mode; "metric",
                            // "Standard" or any other text selects metric. With no MetricStandard
                            // element, the [0] lookup gives null, the InnerText read throws, and
                            // the outer catch reports it.
                            if (nodeMetricStandard[0].InnerText == "standard")
                            {
                                bolMetric = false;
                                SetToStandard();
                            }
                            else
                            {
                                bolMetric = true;
                                SetToMetric();
                            }
                            //Display the node values in the textboxes.
                            XmlNodeList nodeNstInputVoltage = xmlDoc.GetElementsByTagName("NstInputVoltage");
                            // The pattern used for each field: with no matching element, [0] gives
                            // null, ?. keeps it null and ?? turns it into "", so the box is
                            // cleared rather than keeping the old design's value. Only the first
                            // matching element is read.
                            TxtNstInputVoltage.Text = nodeNstInputVoltage[0]?.InnerText ?? "";
                            XmlNodeList nodeNstInputFrequency = xmlDoc.GetElementsByTagName("NstInputFrequency");
                            TxtNstInputFrequency.Text = nodeNstInputFrequency[0]?.InnerText ?? "";
                            XmlNodeList nodeNstOutputVoltage = xmlDoc.GetElementsByTagName("NstOutputVoltage");
                            TxtNstOutputVoltage.Text = nodeNstOutputVoltage[0]?.InnerText ?? "";
                            XmlNodeList nodeNstOutputCurrent = xmlDoc.GetElementsByTagName("NstOutputCurrent");
                            TxtNstOutputCurrent.Text = nodeNstOutputCurrent[0]?.InnerText ?? "";
                            XmlNodeList nodePrimaryCapacitance = xmlDoc.GetElementsByTagName("PrimaryCapacitance");
                            TxtPrimaryCapacitance.Text = nodePrimaryCapacitance[0]?.InnerText ?? "";
                            XmlNodeList nodePrimaryCoilWireDiameter = xmlDoc.GetElementsByTagName("PrimaryCoilWireDiameter");
                            TxtPrimaryCoilWireDiameter.Text = nodePrimaryCoilWireDiameter[0]?.InnerText ?? "";
                            XmlNodeList nodePrimaryCoilWireSpacing = xmlDoc.GetElementsByTagName("PrimaryCoilWireSpacing");
                            TxtPrimaryCoilWireSpacing.Text = nodePrimaryCoilWireSpacing[0]?.InnerText ?? "";
                            XmlNodeList nodePrimaryCoilHoleDiameter = xmlDoc.GetElementsByTagName("PrimaryCoilHoleDiameter");
                            TxtPrimaryCoilHoleDiameter.Text = nodePrimaryCoilHoleDiameter[0]?.InnerText ?? "";
                            XmlNodeList nodePrimaryCoilInclineAngle = xmlDoc.GetElementsByTagName("PrimaryCoilInclineAngle");
                            TxtPrimaryCoilInclineAngle.Text = nodePrimaryCoilInclineAngle[0]?.InnerText ?? "";
                            XmlNodeList nodeSecondaryWireAwg = xmlDoc.GetElementsByTagName("SecondaryWireAwg");
                            TxtSecondaryWireAwg.Text = nodeSecondaryWireAwg[0]?.InnerText ?? "";
                            XmlNodeList nodeSecondaryCoilWindingHeight = xmlDoc.GetElementsByTagName("SecondaryCoilWindingHeight");
                            TxtSecondaryCoilWindingHeight.Text = nodeSecondaryCoilWindingHeight[0]?.InnerText ?? "";
                            XmlNodeList nodeSecondaryCoilFormDiameter = xmlDoc.GetElementsByTagName("SecondaryCoilFormDiameter");
                            TxtSecondaryCoilFormDiameter.Text = nodeSecondaryCoilFormDiameter[0]?.InnerText ?? "";
                            XmlNodeList nodeToroidRingDiameter1 = xmlDoc.GetElementsByTagName("ToroidRingDiameter1");
                            TxtToroidRingDiameter1.Text = nodeToroidRingDiameter1[0]?.InnerText ?? "";
                            XmlNodeList nodeToroidTotalDiameter1 = xmlDoc.GetElementsByTagName("ToroidTotalDiameter1");
                            TxtToroidTotalDiameter1.Text = nodeToroidTotalDiameter1[0]?.InnerText ?? "";
                            XmlNodeList nodeToroidRingDiameter2 = xmlDoc.GetElementsByTagName("ToroidRingDiameter2");
                            TxtToroidRingDiameter2.Text = nodeToroidRingDiameter2[0]?.InnerText ?? "";
                            XmlNodeList nodeToroidTotalDiameter2 = xmlDoc.GetElementsByTagName("ToroidTotalDiameter2");
                            TxtToroidTotalDiameter2.Text = nodeToroidTotalDiameter2[0]?.InnerText ?? "";
                            XmlNodeList nodeSphereDiameter = xmlDoc.GetElementsByTagName("SphereDiameter");
                            TxtSphereDiameter.Text = nodeSphereDiameter[0]?.InnerText ?? "";
                            XmlNodeList nodeMMCCapacitance = xmlDoc.GetElementsByTagName("MMCCapacitance");
                            // A file with no MMCCapacitance or MMCVoltage elements loads with both
                            // boxes empty.
                            txtMMCCapacitance.Text = nodeMMCCapacitance[0]?.InnerText ?? "";
                            XmlNodeList nodeMMCVoltage = xmlDoc.GetElementsByTagName("MMCVoltage");
                            txtMMCVoltage.Text = nodeMMCVoltage[0]?.InnerText ?? "";
                            // Save is enabled now that strFileName names a file that was just read
                            // without error.
                            SaveToolStripMenuItem.IsEnabled = true;
                            // Calculate some things...
                            NST();
                            // The calculation calls come after the unit mode is set and every box
                            // holds the loaded text. An exception from any of them goes to the
                            // outer catch, which reverts the name while leaving the loaded values
                            // in the boxes.
                            PFC();
                            OptCap();
                            SecondaryCoilWireDiameter();
                            SecondaryCoilCapacitance();
                            ToroidCapacitance1();
                            ToroidCapacitance2();
                            SphereCapacitance();
                            CalculateMMCCapacitance();
                            // Show the file name in the title bar.
                            try
                            {
                                // GetFileName drops the directory, so "coils\big.xml" gives the
                                // title "Teslamap - big.xml".
                                Title = "Teslamap - " + Path.GetFileName(strFileName);
                            }
                            catch (ArgumentException)
                            {
                                // On this path the title falls back to the plain name and the file
                                // name is reverted, but the boxes keep the values from the file.
                                Title = "Teslamap";
                                strFileName = strOriginalFileName;
                                strMessageLog += "\r\n" + "ArgumentException Path.GetFileName(strFileName) OpenToolStripMenuItem_Click";
                            }
                            // This runs after the title step, so the log records whichever name
                            // survived it.
                            strMessageLog += "\r\n" + "File opened: " + strFileName;
                            // Set the focus and help text.
                            TxtNstInputVoltage.Focus();
                            // Focus moves to the first input, and the help label is set to that
                            // field's text.
                            lblMainHelp.Text = "NST Input Voltage: This is the voltage supplied from the wall outlet or variac to the NST low voltage input. Typical values: 120 in N America, 220 in Asia, 230 in Europe.";
                        }
                    } // End Using
                    catch (Exception oops)
                    {
                        // Catches failures not handled inside: a missing or unreadable file, a
                        // prohibited DTD, a missing MetricStandard element, and exceptions from
                        // the calculation methods.
                        MessageBox.Show("Sorry, I could not open the file: " + strFileName + "\r\n"
                                            + "Incorrect file format.\r\n" + oops.Message, "Open Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        strMessageLog += "\r\n" + "Could not open the .xml file. Error: " + oops;
                        strFileName = strOriginalFileName;
                    }
                } // End open .xml file
            } // End check for user clicked OK in dialog.
        }

        /// <summary>
        /// Save writes to the current strFileName without showing a dialog; SaveFile itself handles
        /// a missing name.
        /// </summary>
        private void SaveToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            SaveFile();
        }

        /// <summary>
        /// Writes one child element per input under teslamap with ver="1", using the names Open
        /// reads. Open looks elements up by tag name, so the different element order here does not
        /// matter.
        /// </summary>
        private void SaveFile()
        {
            // A blank name also disables Save, which leaves Save As as the way to choose a path.
            if (string.IsNullOrWhiteSpace(strFileName))
            {
                MessageBox.Show("Sorry, The file name is empty. The file was not saved." + Environment.NewLine
                              + "Perhaps you intended to \"Save As...\"?", "Save Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                strMessageLog += "\r\n" + "Could not save the .xml file. Empty file name.";
                SaveToolStripMenuItem.IsEnabled = false;
                return;
            }
            // OmitXmlDeclaration keeps WriteStartDocument from emitting an XML declaration, and
            // Indent puts each element on its own line.
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            try
            {
                // XmlWriter.Create with a path creates the file, replacing any existing file at
                // that path.
                using (XmlWriter xmlWriter = XmlWriter.Create(strFileName, xmlWriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("teslamap");
                    // "1" is the only version Open accepts, so this must match its check.
                    xmlWriter.WriteAttributeString("ver", "1");

                    // Write node values
                    xmlWriter.WriteStartElement("NstInputVoltage");
                    xmlWriter.WriteString(TxtNstInputVoltage.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("NstInputFrequency");
                    xmlWriter.WriteString(TxtNstInputFrequency.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("NstOutputVoltage");
                    xmlWriter.WriteString(TxtNstOutputVoltage.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("NstOutputCurrent");
                    xmlWriter.WriteString(TxtNstOutputCurrent.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("PrimaryCapacitance");
                    xmlWriter.WriteString(TxtPrimaryCapacitance.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("PrimaryCoilWireDiameter");
                    xmlWriter.WriteString(TxtPrimaryCoilWireDiameter.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("PrimaryCoilWireSpacing");
                    xmlWriter.WriteString(TxtPrimaryCoilWireSpacing.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("PrimaryCoilHoleDiameter");
                    xmlWriter.WriteString(TxtPrimaryCoilHoleDiameter.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("PrimaryCoilInclineAngle");
                    xmlWriter.WriteString(TxtPrimaryCoilInclineAngle.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("SecondaryWireAwg");
                    xmlWriter.WriteString(TxtSecondaryWireAwg.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("SecondaryCoilWindingHeight");
                    xmlWriter.WriteString(TxtSecondaryCoilWindingHeight.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("SecondaryCoilFormDiameter");
                    xmlWriter.WriteString(TxtSecondaryCoilFormDiameter.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ToroidRingDiameter1");
                    xmlWriter.WriteString(TxtToroidRingDiameter1.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ToroidTotalDiameter1");
                    xmlWriter.WriteString(TxtToroidTotalDiameter1.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ToroidRingDiameter2");
                    xmlWriter.WriteString(TxtToroidRingDiameter2.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("ToroidTotalDiameter2");
                    xmlWriter.WriteString(TxtToroidTotalDiameter2.Text);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("SphereDiameter");
                    xmlWriter.WriteString(TxtSphereDiameter.Text);
                    xmlWriter.WriteEndElement();

                    // Open maps "standard" back to bolMetric false and anything else to true, so a
                    // saved mode reopens unchanged.
                    xmlWriter.WriteStartElement("MetricStandard");
                    if (bolMetric)
                    {
                        xmlWriter.WriteString("metric");
                    }
                    else
                    {
                        xmlWriter.WriteString("standard");
                    }
                    xmlWriter.WriteEndElement();
                    
                    // An empty box writes an element with no text, and Open turns that into ""
                    // just as it does for a missing element.
                    xmlWriter.WriteStartElement("MMCCapacitance");
                    xmlWriter.WriteString(txtMMCCapacitance.Text);
                    xmlWriter.WriteString(""); // make it empty instead of self closing
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("MMCVoltage");
                    xmlWriter.WriteString(txtMMCVoltage.Text);
                    xmlWriter.WriteString(""); // make it empty instead of self closing
                    xmlWriter.WriteEndElement();

                    // WriteEndDocument closes every element still open, here the teslamap root.
                    xmlWriter.WriteEndDocument();

                    // Flushing and closing inside the try means a write error is caught before the
                    // success message below is shown.
                    xmlWriter.Flush();
                    xmlWriter.Close();
                    SaveToolStripMenuItem.IsEnabled = true;
                    // Show the file name in the title bar.
                    try
                    {
                        Title = "Teslamap - " + Path.GetFileName(strFileName);
                    }
                    catch (ArgumentException)
                    {
                        Title = "Teslamap" + Path.GetFileName(strFileName);
                        strFileName = strOriginalFileName;
                        strMessageLog += "\r\n" + "ArgumentException Path.GetFileName(strFileName) SaveFile()";
                    }
                    // The message uses strFileName after the title step, which may have reverted
                    // it.
                    MessageBox.Show("The file: " + strFileName + " was saved.", "File Saved", MessageBoxButton.OK, MessageBoxImage.Information);
                    strMessageLog += "\r\n" + "Saved file: " + strFileName;
                } // End using
            }
            catch (Exception oops)
            {
                // Any failure to create or write the file disables Save and reverts the name, so
                // Save cannot be retried on a path that just failed.
                SaveToolStripMenuItem.IsEnabled = false;
                MessageBox.Show("Sorry, I could not save the file: " + strFileName + "\r\n"
                                        + oops.Message, "Save Error", MessageBoxButton.OK, MessageBoxImage.Error);
                strMessageLog += "\r\n" + "Could not save the file. Error: " + oops;
                strFileName = strOriginalFileName;
            }
        }

        /// <summary>
        /// Save As only starts the chooser; all writing goes through SaveFile.
        /// </summary>
        private void SaveAsToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            SaveAsFileChooser();
        }

        /// <summary>
        /// Backs up the current name, takes the chosen path, checks its extension and then hands
        /// over to SaveFile, whose failure path restores the backed-up name.
        /// </summary>
        private void SaveAsFileChooser()
        {
            // Starts as false so that when the dialog cannot be shown, the code falls through to
            // the cancel branch instead of returning.
            bool? result = false;
            string extension = "";

            // DefaultExt adds .xml when the user types a name with no extension, so "coil" is
            // saved as "coil.xml".
            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog
            {
                Filter = "XML Files (.xml)|*.xml",
                DefaultExt = "xml",
                FilterIndex = 1
            };

            // Show the Dialog.
            // If the user clicked OK in the dialog and an .xml file was selected, save it.
            try
            {
                result = saveFileDialog1.ShowDialog();
            }
            catch (InvalidOperationException)
            {
                strMessageLog += "\r\n" + "InvalidOperationException saveFileDialog1.ShowDialog() SaveAsFileChooser";
            }
            if (result == true)
            {
                // The backup rule is the same as in Open: a blank current name never replaces an
                // earlier backup.
                if (!string.IsNullOrWhiteSpace(strFileName))
                {
                    strOriginalFileName = strFileName;
                }
                // Get new the path of specified file.
                strFileName = saveFileDialog1.FileName;
                try
                {
                    extension = Path.GetExtension(strFileName);
                }
                catch (ArgumentException)
                {
                    strMessageLog += "\r\n" + "ArgumentException Path.GetExtension(strFileName) "
                        + "SaveAsFileChooser()" + " Bad extention: " + extension;
                    // Reset so the comparison below rejects the path and the backed-up name is
                    // restored.
                    extension = "";
                    strFileName = strOriginalFileName;
                }
                if (!extension.Equals(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("Sorry, the file must be in .xml format. The file was not saved.", "Save Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    strMessageLog += "\r\n" + "Could not save the .xml file. Incorrect file format.";
                    strFileName = strOriginalFileName;
                    // With no earlier name to go back to, Save is disabled so it cannot run on an
                    // empty name.
                    if (string.IsNullOrWhiteSpace(strFileName))
                    {
                        SaveToolStripMenuItem.IsEnabled = false;
                    }
                }
                else
                {
                    // SaveFile writes to the newly chosen strFileName; if that fails, it restores
                    // the name backed up above.
                    SaveFile();
                }
            } // End check for user clicked OK in dialog.
            else
            {
                // On cancel, Save stays enabled only when there is still a current file name to
                // save to.
                if (string.IsNullOrWhiteSpace(strFileName))
                {
                    SaveToolStripMenuItem.IsEnabled = false;
                }
            }
        }
    }
}
