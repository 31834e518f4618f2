/*
 * Builds a user object that places a status label above a horizontal progress bar. create
 * instantiates both nested controls and registers them, in that order, in the control array, and
 * destroy releases each one through the current session. Each nested class sets its geometry and
 * appearance in _init and only then calls OnInitialUpdate, so all the values are in place before
 * that call.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

[PBGroup("uo_progress", PBGroupType.UserObject, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection("Width",1458,typeof(PBInt),"Height",280,typeof(PBInt),"Border",true,typeof(PBBoolean),"BackColor",67108864,typeof(PBLong),"Text","none",typeof(PBString),"TabTextColor",33554432,typeof(PBLong),"PictureMaskColor",536870912,typeof(PBLong))]
public partial class c__uo_progress:PBUserObject 
{
  public c__hpb_progress hpb_progress;
  public c__st_status st_status;
  
  [PBEvent("create")]
  public override void create()
  {
    this.hpb_progress = (c__hpb_progress) CreateInstance(this, "c__hpb_progress");
    this.st_status = (c__st_status) CreateInstance(this, "c__st_status");
    
    // The element type is PBDragObject so that the progress bar and the static text, which are
    // different classes, fit in one array; the bounds 1 to 2 match the two entries.
    this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject),new PBArray.ArrayBounds(new int[]{1,2}),new PBDragObject[]{this.hpb_progress,this.st_status}));

  }

  [PBEvent("destroy")]
  public override void destroy()
  {
    // Each child created in create is destroyed here, so a child added there also needs its own
    // DestroyObject call.
    PBSession.CurrentSession.DestroyObject(this.hpb_progress);
    PBSession.CurrentSession.DestroyObject(this.st_status);

  }

  public c__uo_progress():base()
  {
    this._init();
  }
  
  [PBFieldInfoCollection("X",32,typeof(PBInt),"Y",140,typeof(PBInt),"Width",1399,typeof(PBInt),"Height",104,typeof(PBInt),"MaxPosition",100,typeof(PBInt),"SetStep",1,typeof(PBInt))]
  public class c__hpb_progress:PBHProgressBar 
  {
    private void _init()
    {
      this.X = new PBInt(32);
      this.Y = new PBInt(140);
      this.Width = new PBInt(1399);
      this.Height = new PBInt(104);
      // MaxPosition takes a PBUInt, so the PBInt literal is cast; with a maximum of 100 and
      // SetStep 1, each step moves the position by 1 toward 100.
      this.MaxPosition = (PBUInt) new PBInt(100);
      this.SetStep = new PBInt(1);
      this.OnInitialUpdate();

    }

    public c__hpb_progress():base()
    {
      this._init();
    }


  }//end class
  
  [PBFieldInfoCollection("X",37,typeof(PBInt),"Y",28,typeof(PBInt),"Width",1394,typeof(PBInt),"Height",96,typeof(PBInt),"TextSize",-10,typeof(PBInt),"Weight",400,typeof(PBInt),"FaceName","Tahoma",typeof(PBString),"TextColor",33554432,typeof(PBLong),"BackColor",67108864,typeof(PBLong),"FocusRectangle",false,typeof(PBBoolean))]
  public class c__st_status:PBStaticText 
  {
    private void _init()
    {
      this.X = new PBInt(37);
      // The label starts at Y 28 and is 96 high, so it ends at 124, above the bar, which starts at
      // Y 140.
      this.Y = new PBInt(28);
      this.Width = new PBInt(1394);
      this.Height = new PBInt(96);
      this.TextSize = new PBInt(-10);
      this.Weight = new PBInt(400);
      this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
      this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
      this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
      this.FaceName = new PBString("Tahoma");
      this.TextColor = new PBLong(33554432);
      this.BackColor = new PBLong(67108864);
      this.FocusRectangle = new PBBoolean(false);
      this.OnInitialUpdate();

    }

    public c__st_status():base()
    {
      this._init();
    }


  }//end class



}//end type
