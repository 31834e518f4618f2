/*
 * Returns the size in bytes of the database's system file. It asks SYSDBFILE for that file's path,
 * then measures it with FileLength. Every failure returns 0, so 0 means either unknown or an empty
 * file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
[PBGroupAttribute("gf_getdbsize", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_getdbsize: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_getdbsize", new string[] {}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBULong gf_getdbsize()
	{
		PBULong lul_size = new PBInt(0);
		PBString ls_filename = new PBString("");
		IntPtr pbl_local_this = ((PBSessionBase)PBSession.CurrentSession).rtthis;

		IPBValue[] outputVariables_0 = new IPBValue[1];
		outputVariables_0[0] = ls_filename;
		PBDataType[] outputPBTypes_0 = new PBDataType[]
				{
				PBDataType.PBString, 
				};
		{
			DBStatement stmt0 = new DBStatement(new string[]
				{
				@"select isnull (trim (file_name),'') from SYSDBFILE where dbfile_name ='system' ", 
				}, null);
			DBStatement stmt1 = new DBStatement(stmt0, new DBOutputVarInfo[]
					{
					new DBOutputVarInfo(false), 
					});
			PBSQL.Select(pbl_local_this, stmt1, null, outputVariables_0, outputPBTypes_0, c__imdesktop.GetCurrentApplication().sqlca);
		}
		ls_filename = (PBString) outputVariables_0[0];
		// Mode 0 shows any SQL error to the user. SQLCode 100 passes this check, and the
		// blank-name test below then returns 0.
		if ((bool) !(bool) (c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0))))
		{
			return lul_size;
		}

		if ((bool) (c__gf_empty.gf_empty(ls_filename)))
		{
			return lul_size;
		}

		// FileLength runs in this process, so the path the database reports must resolve on this
		// machine. A negative result becomes 0 instead of going through the unsigned cast.
		PBLong ll_length = (PBLong) Sybase.PowerBuilder.Win.PBSystemFunctions.FileLength(ls_filename);
		if ((bool) (ll_length < new PBInt(0)))
		{
			return new PBInt(0);
		}

		lul_size = (PBULong) ll_length;
		return lul_size;
	}

}
