/*
 * Registers a gf_evaluate_full global function group whose class body declares nothing.
 */
using Sybase.PowerBuilder;

[PBGroup("gf_evaluate_full", PBGroupType.PBFunction, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__gf_evaluate_full : PBFunction_Object
{
}
