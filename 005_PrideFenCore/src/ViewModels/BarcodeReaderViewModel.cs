/*
 * Exposes a command that shows a localized barcode-success message with a localized confirm
 * button, handing the navigation service's GoBack to the dialog service as the callback; the
 * constructor-supplied services are used only from that command.
 */
#region

using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using PrideFen.Core.Services.Interfaces;

#endregion

namespace PrideFen.Core.ViewModels
{
	[Preserve(AllMembers = true)]
	public class BarcodeReaderViewModel : ViewModelBase
	{
		#region Fields
		private RelayCommand _readBarCodeCommand;

		private readonly IXNavigationService _navigationService;
		private readonly IXDialogService _dialogService;
		private readonly ILocalizationService _localizationService;
		#endregion

		#region Properties
		public RelayCommand ReadBarCodeCommand
		{
			get
			{
				// Created on the first get and cached, so every later read returns the same
				// command instance.
				return _readBarCodeCommand
					?? (_readBarCodeCommand = new RelayCommand(async () => await ReadBarCode()));
			}
		}
		#endregion

		#region Constructors
		public BarcodeReaderViewModel(
			IXNavigationService navigationService,
			IXDialogService dialogService,
			ILocalizationService localizationService)
		{
			_navigationService = navigationService;
			_dialogService = dialogService;
			_localizationService = localizationService;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Nothing in the message is read from a scanner; the success text is shown
		/// unconditionally.
		/// </summary>
		private async Task ReadBarCode()
		{
			await _dialogService.ShowMessage(_localizationService.GetTextFor(LocalizationConstants.LC.message_barcode_success),
				_localizationService.GetTextFor(LocalizationConstants.LC.button_confirm),
				_navigationService.GoBack);
		}
		#endregion

	}
}
