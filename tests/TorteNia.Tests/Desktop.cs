using System.Threading;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Xunit;

// IMDesktop in the test's own process, as its Main sets it up: the application object with sqlca connected to
// the DSN TorteNia (c__uo_trans_database.uf_connect), and the window events it posts run by Pump.
static class Desktop
{
    public static c__imdesktop Start()
    {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        c__imdesktop app = new c__imdesktop();
        app.sqlca = (c__uo_trans_database)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__uo_trans_database));
        Assert.True((bool)app.sqlca.uf_connect(new PBString("TorteNia")));
        return app;
    }

    // runs the events the windows posted
    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }
}
