/*
 * Switches the dimension input boxes to metric by passing each box's text through
 * ConvertMetricStandardProduct with the inch-to-centimetre factor 2.54, then records the switch in
 * the message log.
 */
namespace TeslaMap9._0._0
{
    public partial class MainWindow
    {
        public void ConvertToMetric()
        {
            // Only the Text of each box is rewritten here; no dbl field or calculation is touched
            // directly.
            TxtPrimaryCoilWireDiameter.Text = ConvertMetricStandardProduct(TxtPrimaryCoilWireDiameter.Text, 2.54);
            TxtPrimaryCoilWireSpacing.Text = ConvertMetricStandardProduct(TxtPrimaryCoilWireSpacing.Text, 2.54);
            TxtPrimaryCoilHoleDiameter.Text = ConvertMetricStandardProduct(TxtPrimaryCoilHoleDiameter.Text, 2.54);
            TxtSecondaryCoilWindingHeight.Text = ConvertMetricStandardProduct(TxtSecondaryCoilWindingHeight.Text, 2.54);
            TxtSecondaryCoilFormDiameter.Text = ConvertMetricStandardProduct(TxtSecondaryCoilFormDiameter.Text, 2.54);
            TxtToroidRingDiameter1.Text = ConvertMetricStandardProduct(TxtToroidRingDiameter1.Text, 2.54);
            TxtToroidTotalDiameter1.Text = ConvertMetricStandardProduct(TxtToroidTotalDiameter1.Text, 2.54);
            TxtToroidRingDiameter2.Text = ConvertMetricStandardProduct(TxtToroidRingDiameter2.Text, 2.54);
            TxtToroidTotalDiameter2.Text = ConvertMetricStandardProduct(TxtToroidTotalDiameter2.Text, 2.54);
            TxtSphereDiameter.Text = ConvertMetricStandardProduct(TxtSphereDiameter.Text, 2.54);
            txtPrimaryCalcWireDiameter.Text = ConvertMetricStandardProduct(txtPrimaryCalcWireDiameter.Text, 2.54);
            txtPrimaryCalcWireSpacing.Text = ConvertMetricStandardProduct(txtPrimaryCalcWireSpacing.Text, 2.54);
            txtPrimaryCalcHoleDiameter.Text = ConvertMetricStandardProduct(txtPrimaryCalcHoleDiameter.Text, 2.54);
            txtSecondaryCalcFormDiameter.Text = ConvertMetricStandardProduct(txtSecondaryCalcFormDiameter.Text, 2.54);
            // Plate area uses 6.4516, which is 2.54 squared, because an area scales by the square
            // of the length factor; 1 square inch becomes 6.4516 square centimetres.
            TxtMiscCalcPlateArea.Text = ConvertMetricStandardProduct(TxtMiscCalcPlateArea.Text, 6.4516);
            TxtMiscCalcPlateSeparation.Text = ConvertMetricStandardProduct(TxtMiscCalcPlateSeparation.Text, 2.54);

            // The log entry starts with a CRLF so each message begins on its own line.
            strMessageLog += "\r\nConverted to metric.";
        }
    }
}
