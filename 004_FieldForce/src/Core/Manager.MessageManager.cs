namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Chrome

		bool _isMenuShown;

		/// <summary>
		/// Whether the pages' chrome shows its menu; pages bind it both ways, so it carries over
		/// from page to page.
		/// </summary>
		public bool IsMenuShown
		{
			get => _isMenuShown;
			set => SetProperty(ref _isMenuShown, value);
		}

		bool _isInfoShown;

		/// <summary>
		/// Whether the pages' chrome shows its info panel (settings, language, help).
		/// </summary>
		public bool IsInfoShown
		{
			get => _isInfoShown;
			set => SetProperty(ref _isInfoShown, value);
		}

		#endregion
	}
}
