/*
 * Builds a barcode string from a label: a Char(16) prefix, the label characters unchanged, one
 * check character and a Char(127) suffix. The check is a weighted sum, started at 104 and taken
 * modulo 103. Each character is weighted by its position and valued at its code minus 32.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
[PBGroupAttribute("gf_getbarcodestring", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_getbarcodestring: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_getbarcodestring", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBString gf_getbarcodestring(PBString as_labelstring)
	{
		PBString ls_barcodestring = new PBString("");
		PBLong i = PBLong.DefaultValue;
		PBLong ll_sum = PBLong.DefaultValue;
		PBLong ll_char_p = PBLong.DefaultValue;
		PBLong ll_check = PBLong.DefaultValue;
		ls_barcodestring = (PBString) PBSystemFunctions.Char(new PBInt(16));
		i = new PBInt(1);
		while ((bool) (i <= PBSystemFunctions.Len(as_labelstring)))
		{
			ll_char_p = (PBLong) PBSystemFunctions.Asc(PBSystemFunctions.Mid(as_labelstring, i, new PBInt(1)));
			// Any character outside codes 32 to 126 makes the whole result "", so callers must
			// treat "" as rejected input.
			if ((bool) ((bool) (ll_char_p < new PBInt(32)) | (bool) (ll_char_p > new PBInt(126))))
			{
				return new PBString("");
			}

			ls_barcodestring += PBSystemFunctions.String((PBString) PBSystemFunctions.Char(ll_char_p));
			i += 1;
		}

		ll_sum = new PBInt(104);
		// Starts at 2 to skip the prefix, so the first label character has weight 1. For "A" the
		// sum is 104 + 1 × 33 = 137, and 137 mod 103 = 34.
		i = new PBInt(2);
		while ((bool) (i <= PBSystemFunctions.Len(ls_barcodestring)))
		{
			ll_char_p = (PBLong) PBSystemFunctions.Asc(PBSystemFunctions.Mid(ls_barcodestring, i, new PBInt(1)));
			ll_sum += (i - new PBInt(1)) * (ll_char_p - new PBInt(32));
			i += 1;
		}

		ll_check = (PBLong) PBSystemFunctions.Mod(ll_sum, new PBInt(103));
		// A check below 95 becomes code check + 32, so 34 gives "B". 95 becomes Char(8), 102
		// becomes Char(12), and 96 to 101 become codes 2 to 7. 102 is tested before the general
		// case above 95.
		if ((bool) (ll_check < new PBInt(95)))
		{
			ls_barcodestring += PBSystemFunctions.String((PBString) PBSystemFunctions.Char(ll_check + new PBInt(32)));
		}
		else if ((bool) (ll_check == new PBInt(95)))
		{
			ls_barcodestring += PBSystemFunctions.String((PBString) PBSystemFunctions.Char(new PBInt(8)));
		}
		else if ((bool) (ll_check == new PBInt(102)))
		{
			ls_barcodestring += PBSystemFunctions.String((PBString) PBSystemFunctions.Char(new PBInt(12)));
		}
		else if ((bool) (ll_check > new PBInt(95)))
		{
			ls_barcodestring += PBSystemFunctions.String((PBString) PBSystemFunctions.Char(ll_check - new PBInt(94)));
		}

		ls_barcodestring += (PBString) PBSystemFunctions.Char(new PBInt(127));
		return ls_barcodestring;
	}

}
