using System;

using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
public partial class c__uo_counting_sessions
{
	[PBFieldInfoCollection("X", 1806, typeof(PBInt), "Y", 1168, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString))]
	public class c__cb_close : PBCommandButton
	{
		[PBEventToken(PBEventTokens.Clicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			if (PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_counting_sessions))
			{
				PBMethod.InvokeDynamic((PBSessionBase)c__imdesktop.GetCurrentApplication().w_counting_sessions.Session,
									   c__imdesktop.GetCurrentApplication().w_counting_sessions, "ue_close", new PBArgument[0], 0);
			}

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(1806);
			Y = new PBInt(1168);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(50);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Close");
			ClickedEvent += new PBM_EventHandler(clicked);

			OnInitialUpdate();
		}
		public c__cb_close()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 1408, typeof(PBInt), "Y", 36, typeof(PBInt), "Width", 891, typeof(PBInt), "Height", 400, typeof(PBInt), "TabOrder", 50, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Sorted", false, typeof(PBBoolean), "VScrollBar", true, typeof(PBBoolean))]
	public class c__ddlb_location : PBDropDownListBox
	{
		[PBEvent("selectionchanged")]
		[PBEventToken(PBEventTokens.SelectionChanged)]
		public override PBLong selectionchanged(PBInt index)
		{
			((c__uo_counting_sessions)Parent).il_selected = (PBLong)index;
			PBSession.CurrentSession.PostMethod((c__uo_counting_sessions)Parent, "ue_set_location_qbloaded", new PBArgument[0]);

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(1408);
			Y = new PBInt(36);
			Width = new PBInt(891);
			Height = new PBInt(400);
			TabOrder = new PBInt(50);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			Sorted = new PBBoolean(false);
			VScrollBar = new PBBoolean(true);
			BorderStyle = new PBBorderStyleValue(PBBorderStyle.Lowered);
			SelectionChangedEvent += new PBM_EventHandler_i(selectionchanged);

			OnInitialUpdate();
		}
		public c__ddlb_location()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 1230, typeof(PBInt), "Y", 52, typeof(PBInt), "Width", 155, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Site:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_location : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(1230);
			Y = new PBInt(52);
			Width = new PBInt(155);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Site:");
			Alignment = new PBAlignmentValue(PBAlignment.Right);
			FocusRectangle = new PBBoolean(false);

			OnInitialUpdate();
		}
		public c__st_location()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 46, typeof(PBInt), "Y", 240, typeof(PBInt), "Width", 69, typeof(PBInt), "Height", 68, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "ThreeState", true, typeof(PBBoolean))]
	public class c__cbx_selectall : PBCheckBox
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked()
		{
			PBLong l_RowCount = PBLong.DefaultValue;
			PBLong l_Row = PBLong.DefaultValue;
			PBString s_QBLoaded = PBString.DefaultValue;

			if (Checked)
			{
				s_QBLoaded = new PBString("M");
			}
			else
			{
				s_QBLoaded = new PBString("S");
			}

			l_RowCount = ((c__uo_counting_sessions)Parent).dw_counting_sessions.RowCount();
			l_Row = (PBLong)(new PBInt(1));

			while ((PBBoolean)(l_Row <= l_RowCount))
			{
				((c__uo_counting_sessions)Parent).dw_counting_sessions.SetItem(l_Row, new PBString("inventoryadjustment_qbloaded"), s_QBLoaded);
				l_Row += (PBLong)1;
			}

			PBSession.CurrentSession.PostMethod((c__uo_counting_sessions)Parent, "ue_set_enabled", new PBArgument[0]);

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(46);
			Y = new PBInt(240);
			Width = new PBInt(69);
			Height = new PBInt(68);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			ThreeState = new PBBoolean(true);
			ClickedEvent += new PBM_EventHandler(clicked);

			OnInitialUpdate();
		}
		public c__cbx_selectall()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 283, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 1111, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_adjustment_account : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(283);
			Y = new PBInt(120);
			Width = new PBInt(1111);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);

			OnInitialUpdate();
		}
		public c__st_adjustment_account()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 41, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 251, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Account:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_text_account : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(41);
			Y = new PBInt(120);
			Width = new PBInt(251);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Account:");
			FocusRectangle = new PBBoolean(false);

			OnInitialUpdate();
		}
		public c__st_text_account()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 41, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 1051, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean))]
	public class c__st_managerapproval : PBStaticText
	{
		private void _init()
		{
			X = new PBInt(41);
			Y = new PBInt(32);
			Width = new PBInt(1051);
			Height = new PBInt(64);
			TextSize = new PBInt(-10);
			Weight = new PBInt(700);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			FocusRectangle = new PBBoolean(false);

			OnInitialUpdate();
		}
		public c__st_managerapproval()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 2322, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Refresh", typeof(PBString))]
	public class c__cb_refresh : PBCommandButton
	{
		[PBEventToken(PBEventTokens.Clicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			((c__uo_counting_sessions)Parent).ue_refresh();

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(2322);
			Y = new PBInt(32);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(10);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Refresh");
			ClickedEvent += new PBM_EventHandler(clicked);

			OnInitialUpdate();
		}
		public c__cb_refresh()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 1376, typeof(PBInt), "Y", 1168, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Void", typeof(PBString))]
	public class c__cb_void : PBCommandButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked()
		{
			PBLong l_Num = PBLong.DefaultValue;

			if (((c__uo_counting_sessions)Parent).dw_counting_sessions.RowCount() <= (PBLong)(new PBInt(0)))
			{
				return new PBLong(0);
			}

			l_Num = ((c__uo_counting_sessions)Parent).dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(0)),
					((c__uo_counting_sessions)Parent).dw_counting_sessions.RowCount());
			if (l_Num > (PBLong)(new PBInt(0)))
			{
				((c__uo_counting_sessions)Parent).ue_void();
			}
			else
			{
				PBWinFunctions.MessageBox(new PBString("Information"), new PBString("There are no selected counting sessions"), new PBIconValue(PBIcon.Information));
			}

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(1376);
			Y = new PBInt(1168);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(40);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Void");
			ClickedEvent += new PBM_EventHandler(clicked);

			OnInitialUpdate();
		}
		public c__cb_void()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 946, typeof(PBInt), "Y", 1168, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "View", typeof(PBString))]
	public class c__cb_view : PBCommandButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked()
		{
			PBLong l_Num = PBLong.DefaultValue;

			if (((c__uo_counting_sessions)Parent).dw_counting_sessions.RowCount() <= (PBLong)(new PBInt(0)))
			{
				return new PBLong(0);
			}

			l_Num = ((c__uo_counting_sessions)Parent).dw_counting_sessions.Find(new PBString("inventoryadjustment_qbloaded = 'M'"), (PBLong)(new PBInt(0)),
					((c__uo_counting_sessions)Parent).dw_counting_sessions.RowCount());
			if (l_Num > (PBLong)(new PBInt(0)))
			{
				((c__uo_counting_sessions)Parent).ue_view(l_Num);
			}
			else
			{
				PBWinFunctions.MessageBox(new PBString("Information"), new PBString("There are no selected counting sessions"), new PBIconValue(PBIcon.Information));
			}

			return l_Num;
		}
		private void _init()
		{
			X = new PBInt(946);
			Y = new PBInt(1168);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(30);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("View");
			ClickedEvent += new PBM_EventHandler(clicked);

			OnInitialUpdate();
		}
		public c__cb_view()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 517, typeof(PBInt), "Y", 1168, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Apply", typeof(PBString))]
	public class c__cb_apply : PBCommandButton
	{
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked()
		{
			((c__uo_counting_sessions)Parent).ue_apply();

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(517);
			Y = new PBInt(1168);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(20);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Apply");
			ClickedEvent += new PBM_EventHandler(clicked);

			OnInitialUpdate();
		}
		public c__cb_apply()
		{
			_init();
		}
	}


	[PBFieldInfoCollection("X", 27, typeof(PBInt), "Y", 232, typeof(PBInt), "Width", 2693, typeof(PBInt), "Height", 872, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "HScrollBar", true, typeof(PBBoolean), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
	public class c__dw_counting_sessions : PBDataWindow
	{
		[PBEvent("ue_sort_by_click")]
		public virtual PBBoolean ue_sort_by_click(PBDWObject dwo)
		{
			PBLong ll_Count = PBLong.DefaultValue;
			PBLong ll_Row = PBLong.DefaultValue;
			PBString ls_Sort = PBString.DefaultValue;
			PBString s_ListId = PBString.DefaultValue;


			if (PBSystemFunctions.IsValid(dwo) == new PBBoolean(false))
			{
				return new PBBoolean(false);
			}

			if (PBSystemFunctions.IsNull((PBDWObject)(PBSystemFunctions.PBCheckNull(dwo))))
			{
				return new PBBoolean(false);
			}

			if (PBSystemFunctions.IsNull(((PBExtObject)dwo)[new PBString("name"), new PBBoolean(true)]))
			{
				return new PBBoolean(false);
			}

			ll_Count = RowCount();
			if (ll_Count <= (PBLong)(new PBInt(0)))
			{
				return new PBBoolean(false);
			}

			ll_Row = GetRow();
			if (ll_Row <= (PBLong)(new PBInt(0)))
			{
				return new PBBoolean(false);
			}

			s_ListId = GetItemString(ll_Row, new PBString("listid"));
			if (PBSystemFunctions.IsNull(s_ListId))
				s_ListId = new PBString("");

			s_ListId = PBSystemFunctions.Trim(s_ListId);

			if (s_ListId == new PBString(""))
			{
				return new PBBoolean(false);
			}


			if ((PBBoolean)
					(PBSystemFunctions.Right((PBString)((PBExtObject)dwo)[new PBString("name"), new PBBoolean(true)], (PBLong)(new PBInt(2))) == new PBString("_t")))
			{
				ls_Sort = PBSystemFunctions.Left((PBString)((PBExtObject)dwo)[new PBString("name"), new PBBoolean(true)], PBSystemFunctions.Len(PBSystemFunctions.String(((PBExtObject)dwo)[new PBString("name"),
																										 new PBBoolean(true)])) - (PBLong)(new PBInt(2))) + new PBString(" A");

				if ((PBBoolean)(ls_Sort == (PBString)((PBExtObject)((PBExtObject)((PBExtObject)base.Object)[new PBString("datawindow"), new PBBoolean(false)].Value)[new PBString("table"), new PBBoolean(false)].Value)[new PBString("sort"), new PBBoolean(true)]))
				{
					ls_Sort = PBSystemFunctions.Replace(ls_Sort, PBSystemFunctions.Len(ls_Sort), (PBLong)(new PBInt(1)), new PBString("D"));
				}

				((PBExtObject)((PBExtObject)((PBExtObject)base.Object)[new PBString("datawindow"), new PBBoolean(false)].Value)[new PBString("table"), new PBBoolean(false)].Value)[new PBString("sort")] = (PBAny)ls_Sort;
				Sort();
			}

			ll_Row = Find(new PBString("listid = '") + s_ListId + new PBString("'"), (PBLong)(new PBInt(1)), ll_Count);
			if (ll_Row < (PBLong)(new PBInt(0)))
			{
				ll_Row = (PBLong)(new PBInt(1));
			}

			rowfocuschanged(ll_Row);

			return new PBBoolean(true);
		}

		[PBEvent("ue_retrieve_by_location")]
		public virtual PBLong ue_retrieve_by_location(PBLong al_location_id)
		{
			//************************************************************************************
			//% 
			//%	Retrieves data by location id
			//%
			//%	Arguments:
			//%
			//%	Value	Type		Description
			//%-------   ---------   -----------------------------------
			//%   al_location_id	long		location id
			//%	
			//%	Returns:	-1	-fail
			//%				 n	-retrieved rows count
			//%
			//%************************************************************************************

			PBString ls_Select = PBString.DefaultValue;
			PBString ls_Return = PBString.DefaultValue;
			PBString ls_Criteria = PBString.DefaultValue;
			PBString ls_Ret = PBString.DefaultValue;
			PBString ls_Criteria_Without_Id = PBString.DefaultValue;
			PBLong ll_Pos = PBLong.DefaultValue;
			PBLong ll_Ret = PBLong.DefaultValue;
			PBLong ll_Int = PBLong.DefaultValue;


			if (PBSystemFunctions.IsNull(base.DataObject))
				return (PBLong)(new PBInt(-1));

			if (al_location_id < (PBLong)(new PBInt(0)))
				return (PBLong)(new PBInt(-1));

			if (al_location_id > (PBLong)(new PBInt(0)))
			{
				return Retrieve(PBSystemFunctions.String(al_location_id));
			}

			ls_Criteria = new PBString(".locationid = convert(int, :as_locationid)");
			ls_Criteria_Without_Id = new PBString(".locationid like '%'");

			ls_Select = Describe(new PBString("DataWindow.Table.Select"));
			if (PBSystemFunctions.IsNull(ls_Select))
				return (PBLong)(new PBInt(-1));

			if ((PBBoolean)(ls_Select == new PBString("!") | ls_Select == new PBString("?")))
				return (PBLong)(new PBInt(-1));

			ls_Return = PBSystemFunctions.Lower(PBSystemFunctions.Trim(ls_Select));
			ll_Pos = PBSystemFunctions.Pos(ls_Return, ls_Criteria);
			if (ll_Pos - (PBLong)(new PBInt(1)) <= (PBLong)(new PBInt(0)))
				return (PBLong)(new PBInt(-1));

			ll_Int = PBSystemFunctions.Len(ls_Return) - PBSystemFunctions.Len(ls_Criteria) - ll_Pos + (PBLong)(new PBInt(1));
			if ((PBBoolean)((PBBoolean)(ll_Int < (PBLong)(new PBInt(0))) | (PBBoolean)(PBSystemFunctions.Len(ls_Return) <= ll_Int)))
				return (PBLong)(new PBInt(-1));

			ls_Return = PBSystemFunctions.Mid(ls_Return, (PBLong)(new PBInt(1)), ll_Pos - ((PBLong)(new PBInt(1)))) + ls_Criteria_Without_Id + PBSystemFunctions.Right(ls_Return,
						ll_Int);

			ls_Return = PBSystemFunctions.Trim(ls_Return);
			ls_Ret = Modify(new PBString("DataWindow.Table.Select = \"") + ls_Return + new PBString("\""));
			if (ls_Ret != new PBString(""))
				return (PBLong)(new PBInt(-1));

			ll_Ret = Retrieve(PBSystemFunctions.String(al_location_id));

			ls_Ret = Modify(new PBString("DataWindow.Table.Select = \"") + ls_Select + new PBString("\""));
			if (ls_Ret != new PBString(""))
				return (PBLong)(new PBInt(-1));


			return ll_Ret;
		}
		[PBEvent("getfocus")]
		[PBEventToken(PBEventTokens.GetFocus)]
		public override PBLong getfocus()
		{
			PBLong l_Row = PBLong.DefaultValue;

			l_Row = GetRow();
			if (l_Row < (PBLong)(new PBInt(1)) | l_Row > RowCount())
			{
				l_Row = (PBLong)(new PBInt(1));
			}

			rowfocuschanged(l_Row);

			return new PBLong(0);
		}
		[PBEvent("rowfocuschanged")]
		[PBEventToken(PBEventTokens.RowFocusChanged)]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			if (currentrow <= RowCount() & currentrow > (PBLong)(new PBInt(0)))
			{
				ScrollToRow(currentrow);

				if (currentrow != GetRow())
				{
					SetRow(currentrow);
				}

				SelectRow((PBLong)(new PBInt(0)), new PBBoolean(false));
				SelectRow(currentrow, new PBBoolean(true));
			}

			return new PBLong(0);
		}
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.Clicked)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			if (row > (PBLong)(new PBInt(0)))
			{
				rowfocuschanged(row);
			}
			else
			{
				ue_sort_by_click(dwo);
			}

			return new PBLong(0);
		}
		[PBEventToken(PBEventTokens.DoubleClicked)]
		[PBEvent("doubleclicked")]
		public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			if (row <= (PBLong)(new PBInt(0)))
			{
				return new PBLong(0);
			}

			((c__uo_counting_sessions)Parent).ue_view(row);

			return new PBLong(0);
		}
		[PBEvent("itemchanged")]
		[PBEventToken(PBEventTokens.ItemChanged)]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			if ((PBBoolean)(((PBString)((PBExtObject)dwo)[new PBString("name"), new PBBoolean(true)]) == new PBString("inventoryadjustment_qbloaded")))
			{
				PBSession.CurrentSession.PostMethod((c__uo_counting_sessions)Parent, "ue_check_location_selected", new PBArgument[] { new PBArgument(row, ParameterStyle.ByValue, typeof(PBLong)) });
				PBSession.CurrentSession.PostMethod((c__uo_counting_sessions)Parent, "ue_set_select_all_sts", new PBArgument[0]);
				PBSession.CurrentSession.PostMethod((c__uo_counting_sessions)Parent, "ue_set_enabled", new PBArgument[0]);
			}

			return new PBLong(0);
		}
		[PBEvent("retrieveend")]
		[PBEventToken(PBEventTokens.RetrieveEnd)]
		public override PBLong retrieveend(PBLong rowcount)
		{
			if (rowcount > (PBLong)(new PBInt(0)))
			{
				rowfocuschanged((PBLong)(new PBInt(1)));
			}

			return new PBLong(0);
		}
		private void _init()
		{
			X = new PBInt(27);
			Y = new PBInt(232);
			Width = new PBInt(2693);
			Height = new PBInt(872);
			TabOrder = new PBInt(10);
			Title = new PBString("none");
			HScrollBar = new PBBoolean(true);
			VScrollBar = new PBBoolean(true);
			LiveScroll = new PBBoolean(true);
			BorderStyle = new PBBorderStyleValue(PBBorderStyle.Lowered);
			GetFocusEvent += new PBM_EventHandler(getfocus);
			RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
			ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			DoubleClickedEvent += new PBM_EventHandler_dwn_iildw(doubleclicked);
			ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
			RetrieveEndEvent += new PBM_EventHandler_l(retrieveend);

			OnInitialUpdate();
		}
		public c__dw_counting_sessions()
		{
			_init();
		}
	}
}
