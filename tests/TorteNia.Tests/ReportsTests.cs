using Xunit;

// Report customization (004): a saved template's layout is stored normalised by ValviNix (008), as
// the customization windows call it (ValviNix.Parse_SRD on the layout's source), so that layouts compare equal
// whatever order or release wrote them.
public class ReportsTests
{
    private const string Text = "text(band=header alignment=\"2\" text=\"Item ~\"A~\" name\" border=\"0\" color=\"0\" x=\"9\" y=\"8\" "
        + "height=\"64\" width=\"300\" html.valueishtml=\"0\" name=name_t visible=\"1\" font.face=\"Tahoma\" font.height=\"-10\" )";

    private static string Layout(string release, string text)
    {
        return "$PBExportHeader$d_report_invoice.srd\r\n"
            + release + "\r\n"
            + "datawindow(units=0 timer_interval=0 color=16777215 processing=0 print.margin.left=110 selected.mouse=no )\r\n"
            + "header(height=200 color=\"536870912\" )\r\n"
            + "\t\r\n"
            + text + "\r\n"
            + "xmlgen(inline=0)\r\n";
    }

    [Fact]
    public void ALayoutKeepsTheComparedPropertiesInTheirFixedOrderWhateverWroteIt()
    {
        string parsed = ValviNix.ValviNix.Parse_SRD(Layout("release 12.5;", Text));
        Assert.Equal("release 9;\r\n"
            + "datawindow(units=0 timer_interval=0 color=16777215 processing=0 print.margin.left=110 selected.mouse=no)\r\n"
            + "header(height=200 color=\"536870912\")\r\n"
            + "text(name=name_t visible=\"1\" band=header font.face=\"Tahoma\" font.height=\"-10\" color=\"0\" alignment=\"2\" "
            + "border=\"0\" x=\"9\" y=\"8\" height=\"64\" width=\"300\" text=\"Item ~\"A~\" name\")\r\n", parsed);

        // the same object written by another release, its properties in another order
        string reordered = "text(name=name_t font.height=\"-10\" x=\"9\" y=\"8\" text=\"Item ~\"A~\" name\" band=header visible=\"1\" "
            + "alignment=\"2\" border=\"0\" color=\"0\" font.face=\"Tahoma\" height=\"64\" width=\"300\" )";
        Assert.Equal(parsed, ValviNix.ValviNix.Parse_SRD(Layout("release 10;", reordered)));
    }
}
