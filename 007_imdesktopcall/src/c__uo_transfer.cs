public partial class c__w_edit_receive_transfer_ml
{
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute("TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt))]
	public partial class c__uo_transfer : c__uo_edit_transfer_ml
	{

		#region Destructor

		/// <summary>
		/// Teardown is left entirely to the base transfer object's destroy.
		/// </summary>
		[Sybase.PowerBuilder.PBEventAttribute("destroy")]
		public override void destroy()
		{
			base.destroy();
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Construction does nothing beyond running _init.
		/// </summary>
		public c__uo_transfer()
		{
			_init();
		}
		#endregion
	}
}
