/*
 * Builds a bordered status user object that holds one message text control. The create event
 * instantiates that control and registers it as the object's only child. The constructor event
 * then copies the is_text string into it, and destroy releases it. Create must run before
 * constructor, because constructor reads st_message.
 */
using Sybase.PowerBuilder;
using System.Windows.Forms;
using PBSession = Sybase.PowerBuilder.Win.PBSession;

[PBGroup("uo_status", PBGroupType.UserObject, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(
	new object[] {"Width", 727, typeof(PBInt),
	"Height", 148, typeof(PBInt),
	"Border", true, typeof(PBBoolean),
	"BackColor", 67108864, typeof(PBLong),
	"Text", "none", typeof(PBString),
	"TabTextColor", 33554432, typeof(PBLong),
	"PictureMaskColor", 536870912, typeof(PBLong)})]
public partial class c__uo_status : Sybase.PowerBuilder.Win.PBUserObject
{
	public c__st_message st_message;

	[PBEvent("create")]
	public override void create()
	{

		st_message = (c__st_message)CreateInstance(this, "c__st_message");
		// The control array has bounds 1 to 1, so st_message is its single entry.
		Control.AssignFrom(new PBBoundedArray(typeof(c__st_message), new PBArray.ArrayBounds(new int[] { 1, 1 }), new c__st_message[] { st_message }));

	}

	[PBEvent("destroy")]
	public override void destroy()
	{

		PBSession.CurrentSession.DestroyObject(st_message);

	}

	[PBEvent("constructor")]
	[PBEventToken(PBEventTokens.pbm_constructor)]
	public override PBLong constructor()
	{

		PBLong lobjrc = PBLong.DefaultValue;

		// Only the value of is_text at constructor time is shown here; nothing in this object
		// updates the label later.
		st_message.Text = is_text;
		return new PBLong(0);
	}
	[PBVariable(Sybase.PowerBuilder.VariableTypeKind.PBString, "is_text", null, "uo_status", null, null, PBModifier.PBNone, "")]
	public PBString is_text = PBString.DefaultValue;

	public c__uo_status()
	{
		_init();
	}
}
