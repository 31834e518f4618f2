/*
 * Defines a user object that draws one horizontal line. create builds the nested line control and
 * lists it in the object's control array, and destroy hands it back to the session for disposal.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

[PBGroup("uo_line", PBGroupType.UserObject, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection("Width",2112,typeof(PBInt),"Height",30,typeof(PBInt),"BackColor",67108864,typeof(PBLong),"Text","none",typeof(PBString),"TabTextColor",33554432,typeof(PBLong),"PictureMaskColor",536870912,typeof(PBLong))]
public partial class c__uo_line:PBUserObject 
{
  public c__ln_1 ln_1;
  
  [PBEvent("create")]
  public override void create()
  {
    this.ln_1 = (c__ln_1) CreateInstance(this, "c__ln_1");
    
    // The bounds 1 to 1 match the single child, and ln_1 must already exist here because the array
    // holds the reference created just above.
    this.Control.AssignFrom(new PBBoundedArray(typeof(c__ln_1),new PBArray.ArrayBounds(new int[]{1,1}),new c__ln_1[]{this.ln_1}));

  }

  [PBEvent("destroy")]
  public override void destroy()
  {
    PBSession.CurrentSession.DestroyObject(this.ln_1);

  }

  public c__uo_line():base()
  {
    this._init();
  }
  
  [PBFieldInfoCollection("LineColor",33554432,typeof(PBLong),"LineThickness",5,typeof(PBInt),"BeginX",18,typeof(PBInt),"BeginY",12,typeof(PBInt),"EndX",2002,typeof(PBInt),"EndY",12,typeof(PBInt))]
  public class c__ln_1:PBLine 
  {
    private void _init()
    {
      LineColor = new PBLong(33554432);
      LineThickness = new PBInt(5);
      // BeginY and EndY are both 12, so the line is horizontal and spans 2002 - 18 = 1984 units
      // across the 2112-wide object.
      BeginX = new PBInt(18);
      BeginY = new PBInt(12);
      EndX = new PBInt(2002);
      EndY = new PBInt(12);
      this.OnInitialUpdate();

    }

    public c__ln_1():base()
    {
      this._init();
    }


  }//end class



}//end type
