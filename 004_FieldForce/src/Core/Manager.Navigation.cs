using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Model;
using FieldForce.ViewModels;
using Xamarin.Forms;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Navigation

		NavigationPage NavigationPage => Application.Current?.MainPage as NavigationPage;

		Page CurrentPage => NavigationPage?.CurrentPage ?? Application.Current?.MainPage;

		/// <summary>
		/// The view model of the page on show.
		/// </summary>
		public object FetchCurrentViewModel()
		{
			return CurrentPage?.BindingContext;
		}

		/// <summary>
		/// Makes page the only page, leaving every page that was on show.
		/// </summary>
		async Task LoadRootAsync(Page page, Dictionary<string, string> parameters = null)
		{
			var leaving = NavigationPage?.Navigation.NavigationStack.ToArray() ?? new Page[0];
			await BeginInvokeOnMainThreadAsync(() => Application.Current.MainPage = Root(page));
			foreach (var left in leaving.Reverse())
			{
				(left.BindingContext as ViewModelBase)?.OnNavigatedAway(true);
			}
			await NavigatedToAsync(page, parameters);
		}

		/// <summary>
		/// Shows page above the current one.
		/// </summary>
		async Task NavigateAsync(Page page, Dictionary<string, string> parameters = null)
		{
			var covered = CurrentPage;
			await BeginInvokeOnMainThreadAsync(async () =>
			{
				Xamarin.Forms.NavigationPage.SetHasNavigationBar(page, false);
				await NavigationPage.PushAsync(page);
			});
			(covered?.BindingContext as ViewModelBase)?.OnNavigatedAway(false);
			await NavigatedToAsync(page, parameters);
		}

		/// <summary>
		/// A navigation stack holding only page; the pages draw their own chrome, not its bar.
		/// </summary>
		static NavigationPage Root(Page page)
		{
			Xamarin.Forms.NavigationPage.SetHasNavigationBar(page, false);
			return new NavigationPage(page);
		}

		async Task NavigatedToAsync(Page page, Dictionary<string, string> parameters)
		{
			if (page.BindingContext is ViewModelBase viewModel)
			{
				await viewModel.OnNavigatedToAsync(parameters ?? new Dictionary<string, string>());
			}
		}

		/// <summary>
		/// Closes the current page, unless it is the only one.
		/// </summary>
		public async Task NavigateBackAsync()
		{
			if (NavigationPage == null || NavigationPage.Navigation.NavigationStack.Count < 2)
			{
				return;
			}
			var left = CurrentPage;
			await BeginInvokeOnMainThreadAsync(async () => await NavigationPage.PopAsync());
			(left.BindingContext as ViewModelBase)?.OnNavigatedAway(true);
			(CurrentPage?.BindingContext as ViewModelBase)?.OnNavigatedBack();
		}

		public Task BeginInvokeOnMainThreadAsync(Action action)
		{
			return Device.InvokeOnMainThreadAsync(action);
		}

		public Task BeginInvokeOnMainThreadAsync(Func<Task> action)
		{
			return Device.InvokeOnMainThreadAsync(action);
		}

		#endregion

		#region Alerts

		public string ApplicationName => "FieldForce";

		public async Task DisplayAlertAsync(Localisation localisation, string message)
		{
			await BeginInvokeOnMainThreadAsync(async () =>
				await CurrentPage.DisplayAlert(ApplicationName, message, Localise(localisation, "Messages.OK", "OK")));
		}

		public Task DisplayLocalisedAlertAsync(Localisation localisation, string key, params object[] args)
		{
			return DisplayAlertAsync(localisation, string.Format(Localise(localisation, key), args));
		}

		public async Task<bool> DisplayLocalisedQueryAsync(Localisation localisation, string key, string acceptKey, string cancelKey, params object[] args)
		{
			var message = string.Format(Localise(localisation, key), args);
			var answer = false;
			await BeginInvokeOnMainThreadAsync(async () =>
				answer = await CurrentPage.DisplayAlert(ApplicationName, message, Localise(localisation, acceptKey), Localise(localisation, cancelKey)));
			return answer;
		}

		/// <summary>
		/// The option picked, or cancelKey when the sheet was cancelled.
		/// </summary>
		public async Task<string> DisplayActionSheetAsync(Localisation localisation, string title, string cancelKey, string[] options)
		{
			string answer = null;
			var cancel = Localise(localisation, cancelKey);
			await BeginInvokeOnMainThreadAsync(async () =>
				answer = await CurrentPage.DisplayActionSheet(title, cancel, null, options));
			return answer == null || answer == cancel ? cancelKey : answer;
		}

		/// <summary>
		/// The key of the option picked, or cancelKey when the sheet was cancelled.
		/// </summary>
		public async Task<string> DisplayLocalisedActionSheetAsync(Localisation localisation, string titleKey, string cancelKey, params string[] optionKeys)
		{
			var options = optionKeys.Select(k => Localise(localisation, k)).ToArray();
			var answer = await DisplayActionSheetAsync(localisation, Localise(localisation, titleKey), cancelKey, options);
			var index = Array.IndexOf(options, answer);
			return index < 0 ? cancelKey : optionKeys[index];
		}

		/// <summary>
		/// Shows the groups' options as a menu; the group of the option picked runs its command
		/// with the option's value.
		/// </summary>
		public async void ShowPopupMenu<T>(View anchor, MenuGroup<T>[] groups)
		{
			var options = groups.SelectMany(g => g.Options.Select(o => (Group: g, Option: o))).ToArray();
			var picked = await DisplayActionSheetAsync(CurrentLocalisation, null, "Messages.Cancel", options.Select(o => o.Option.Key).ToArray());
			foreach (var (group, option) in options.Where(o => o.Option.Key == picked).Take(1))
			{
				group.Command?.Execute(option.Value);
			}
		}

		static string Localise(Localisation localisation, string key, string defaultValue = null)
		{
			return localisation?.FetchValue(key, defaultValue ?? key) ?? defaultValue ?? key;
		}

		#endregion

		#region Busy

		public BusyIndicator BusyIndicator { get; } = new BusyIndicator();

		public BusyToken BeginBusy(bool isCancellable = false)
		{
			return BusyIndicator.Begin(isCancellable);
		}

		#endregion
	}
}
