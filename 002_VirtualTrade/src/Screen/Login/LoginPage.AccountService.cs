/*
 * Builds the login screen: it styles the account and password fields, restores a remembered
 * account name, and wires the Enter keys and the login button to one login routine. That routine
 * first checks the input locally. It then asks AccountService to check the account and log in, and
 * on success it saves the account and opens LoadingPage modally. The switch saves or clears the
 * remembered account name, which the constructor reads back on the next launch.
 */
using FFImageLoading.Forms;
using MobileFrontend.Visual.Animation;
using MobileFrontend.Visual.UIEvent;
using System;
using MobileFrontend.Module;
using MobileFrontend.Module.Extension;
using MobileFrontend.Visual.BaseItem;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using MobileFrontend.Visual.Element;
using VirtualTrade.Module;
using System.Threading.Tasks;
using VirtualTrade.Screen.AccountInfo;
using MobileFrontend.Visual.CustomDialog.Page;
using VirtualTrade.Screen.Dialog.Page;
using VirtualTrade.Interface.HomeGame;
using MobileFrontend.Module.Interface;
using FFImageLoading.Transformations;

namespace VirtualTrade.Screen.Login
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		public LoginPage()
		{
			InitializeComponent();

            // Records an analytics event each time the login screen is built.
            Flurry.Analytics.FlurryAgent.LogEvent("Launch_Login");

            InputValueManager.ClearObject();

            if (Device.RuntimePlatform == Device.Android)
            {
                // Pan mode shifts the window instead of resizing it when the keyboard opens; the
                // setting applies to the whole application, not only to this page.
                Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
            }

            fMainLayout.BackgroundColor = CustomColor.Get(CustomColorType.BLACK);

            fAccountLayout.AddBoxBorder(CustomColor.Get(CustomColorType.SOFT_GRAY));
            fPasswordLayout.AddBoxBorder(CustomColor.Get(CustomColorType.SOFT_GRAY));

            fEntryAccount.ReturnType = ReturnType.Next;
            fEntryAccount.FocusedBackgroundColor = CustomColor.Get(CustomColorType.BLACK);
            fEntryAccount.TextColor = CustomColor.Get(CustomColorType.LIGHT_GRAY);
            fEntryAccount.SetPlaceholder(LoginPageResource.EntryAccountPlaceHolder, CustomColor.Get(CustomColorType.GRAY));
            // Together with the ReturnType values this gives a Next-then-Go flow: Enter on the
            // account field moves focus to the password field.
            fEntryAccount.Completed += (sender, e) => fEntryPassword.Focus();
            fEntryAccount.SelectionLength = 100;

            // Only the name is pre-filled from the saved account; null means nothing was
            // remembered, and fSwitch_Toggled stores null when the switch is turned off.
            IAccount readAccount = Config.Account.Read();

            if(readAccount != null)
            {
                fEntryAccount.Text = readAccount.Name.Content;
            }

            fEntryPassword.ReturnType = ReturnType.Go;
            fEntryPassword.FocusedBackgroundColor = CustomColor.Get(CustomColorType.BLACK);
            fEntryPassword.TextColor = CustomColor.Get(CustomColorType.LIGHT_GRAY);
            fEntryPassword.SetPlaceholder(LoginPageResource.EntryPasswordPlaceHolder, CustomColor.Get(CustomColorType.GRAY));
            fEntryPassword.Completed += (sender, e) =>
            {
                // Enter on the password field starts the same login as the button, dispatched to
                // the main thread because the routine shows alerts and navigates.
                Device.BeginInvokeOnMainThread(() =>
                {
                    onLoginBtnClicked();
                });
            };
            fEntryPassword.SelectionLength = 100;


            fSwitch.Text = LoginPageResource.SwitchSaveAccountDescription;
            fSwitch.Toggled += fSwitch_Toggled;

            fLoginBtn.Text = LoginPageResource.LoginBtnText;
            fLoginBtn.BackgroundColor = CustomColor.Get(CustomColorType.GREEN);
            fLoginBtn.BorderRadius = 3;
            fLoginBtn.TextColor = CustomColor.Get(CustomColorType.WHITE);
            fLoginBtn.FontSize = FontSizeResource.DEFAULT_HUGE;
            fLoginBtn.FontAttributes = FontAttributes.Bold;
            fLoginBtn.BorderColor = CustomColor.Get(CustomColorType.GREEN);
            fLoginBtn.BorderWidth = 1;
            fLoginBtn.Clicked += (sender, e) => onLoginBtnClicked();
        }

        async void onLoginBtnClicked()
        {
            IAccount account = AccountFactory.Create(fEntryAccount.Text, fEntryPassword.Text);

            // An empty Name or Password Content from the factory stops the login before any
            // service call is made.
            if (string.IsNullOrEmpty(account.Name.Content))
            {
                DisplayAlert("錯誤的帳號", "輸入帳號並沒有註冊過", "ok");
                return;
            }

            if (string.IsNullOrEmpty(account.Password.Content))
            {
                DisplayAlert("輸入密碼格式錯誤", "密碼內不能有空格", "ok");
                return;
            }

            // If CheckAccount returns false, the method ends with no alert and no login attempt.
            bool isAccountFormatOk = await AccountService.Get().CheckAccount(account);

            if (isAccountFormatOk)
            {
                try
                {
                    // Exceptions from the login call or from handling its result are caught below
                    // and shown to the user with their message.
                    AccountLoginResult result = await AccountService.Get().Login(account);

                    // Only these three results are handled; any other value returns without
                    // feedback.
                    switch (result)
                    {
                        case AccountLoginResult.PASSWORD_NOT_CORRECT:

                            await DisplayAlert("密碼錯誤！", "請確認輸入的密碼是否正確", "OK");
                            // ReadyToError marks the field to correct: the password field for a
                            // wrong password, the account field for an unknown account.
                            fEntryPassword.ReadyToError();

                            break;

                        case AccountLoginResult.ME_NOT_EXIST:

                            await DisplayAlert("帳號密碼錯誤！", "請確認輸入的帳號密碼是否有誤", "OK");
                            fEntryAccount.ReadyToError();
                            break;

                        case AccountLoginResult.OK:

                            // The account is saved before LoadingPage is pushed, so it is stored
                            // as soon as login succeeds.
                            AccountService.Get().SaveAccount(account);

                            await this.Navigation.PushModalAsync(new LoadingPage());

                            break;
                    }
                }
                catch (Exception ex)
                {
                    await DisplayAlert("登入失敗", ex.Message, "OK");
                }
            }
        }

        private void fSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            // Reads the switch's own animated state rather than e.Value. When on, it saves the
            // current account text with an empty password, so only the name is remembered.
            if (((CustomSwitch)sender).AnimateExtend.IsOn())
            {
                Config.Account.Save(AccountInfo.AccountFactory.Create(fEntryAccount.Text, string.Empty));
            }
            else
            {
                Config.Account.Save(null);
            }
        }
    }
}
