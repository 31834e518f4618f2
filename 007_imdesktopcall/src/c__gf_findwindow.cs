/*
 * Finds a window by title through c__imdesktop.findwindow, passing 0 as the first argument, and
 * brings it forward. When isiconic is true it calls showwindow with 9, then setforegroundwindow.
 * Returns the handle, or 0 when none was found.
 */
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
[PBGroupAttribute("gf_findwindow", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_findwindow: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_findwindow", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBLong gf_findwindow(PBString as_windowname)
	{
		PBLong ll_hwnd = new PBInt(0);
		ll_hwnd = (PBLong)c__imdesktop.findwindow(new PBInt(0), as_windowname);
		if ((bool) (ll_hwnd > new PBInt(0)))
		{
			if ((bool) c__imdesktop.isiconic(ll_hwnd))
			{
				c__imdesktop.showwindow(ll_hwnd, new PBInt(9));
			}

			c__imdesktop.setforegroundwindow(ll_hwnd);
			return ll_hwnd;
		}

		return new PBInt(0);
	}

}
