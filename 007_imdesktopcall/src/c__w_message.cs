/*
 * Builds a prompt window with one label and two buttons whose wording comes from the caller.
 * create instantiates the three nested controls and registers them in the window's control array,
 * destroy releases them, and open fills in the texts. Before opening the window, the caller must
 * put a c__st_param object in the application's message PowerObjectParm. open copies its title,
 * list_id, unit and mode into the title bar, the label, the Keep Number button and the Cancel
 * button. The buttons close the window with return value 1 or 2.
 */
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using System.IO;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("w_message", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] {
	"Width",
	1175,
	typeof(PBInt),
	"Height",
	440,
	typeof(PBInt),
	"TitleBar",
	true,
	typeof(PBBoolean),
	"Title",
	"Duplicate Transfer Number",
	typeof(PBString),
	"ControlMenu",
	true,
	typeof(PBBoolean),
	"BackColor",
	67108864,
	typeof(PBLong),
	"Icon",
	"AppIcon!",
	typeof(PBString),
	"Center",
	true,
	typeof(PBBoolean)
})]
public partial class c__w_message : PBWindow
{
	public c__w_message.c__st_message st_message;

	public c__w_message.c__cb_cancel cb_cancel;

	public c__w_message.c__cb_ok cb_ok;

	[PBEvent("create")]
	public override void create()
	{
		this.st_message = (c__w_message.c__st_message)base.CreateInstance(this, "c__st_message");
		this.cb_cancel = (c__w_message.c__cb_cancel)base.CreateInstance(this, "c__cb_cancel");
		this.cb_ok = (c__w_message.c__cb_ok)base.CreateInstance(this, "c__cb_ok");
		// Registers the controls in a 1-based array with bounds 1 to 3, in the order they were
		// created.
		this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[]
		{
			1,
			3
		}), new PBDragObject[]
		{
			this.st_message,
			this.cb_cancel,
			this.cb_ok
		}));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_message);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_cancel);
		((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_ok);
	}

	[PBEvent("open")]
	[PBEventToken(PBEventTokens.pbm_open)]
	public override PBLong open()
	{
		PBString pBString = new PBString("main.ico");
		c__st_param c__st_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		// The icon path is built from the executable's folder, so main.ico must sit beside the
		// executable.
		pBString = new PBString(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\main.ico");
		this.Icon = pBString;
		c__st_param = (c__st_param)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		this.Title = c__st_param.title;
		this.st_message.Text = c__st_param.list_id;
		this.cb_ok.Text = c__st_param.unit;
		this.cb_cancel.Text = c__st_param.mode;
		return new PBLong(0);
	}

	public c__w_message()
	{
		this._init();
	}
}
