/*
 * Builds the launcher screen, which starts with Login and Settings actions; ShowSubmit later adds
 * Submit and Status to the "Launcher" application's actions. Login first optionally offers to post
 * unposted records through SubmitAll, then strips the Submit, Status and InProcess actions and
 * switches to the Login application. DoSubmitAll runs on a background task, but hands the
 * confirmation, log post and submission to the main thread, then unlocks the launcher screen and
 * shows any caught error.
 */
using Evtetro.WMS.Desktop.Properties;
using Evtetro.WMS.Desktop.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evtetro.WMS.Desktop
{

    public class LauncherApplication : EvtetroApplication
    {

        public LauncherApplication() : base("Evtetro", "Launcher", ApplicationMode.OneByOne)
        {
            // The launcher has no input fields, only the actions listed below.
            Fields = new System.Collections.Generic.List<Field>();
            Actions = new System.Collections.Generic.List<FieldAction>
            {
                new FieldAction("Login", Resources.Login, DoLogin),
                new FieldAction("Settings", Resources.Settings, ShowSettings)
            };
        }

        void ShowSettings()
        {
             DesktopClient.RunApplication("Settings");
        }

        void DoLogin()
        {
            // The task is discarded, so the action callback returns before the login flow
            // finishes.
            _ = DoLoginAsync();
        }

        async Task DoLoginAsync()
        {
            // The send-before-logout prompt only appears when a login has already happened;
            // otherwise control goes straight to removing actions and running Login.
            if (DesktopClient.LoginPerformed)
            {
                try
                {
                if (DeviceSettings.CurrentProfile != null)
                {
                    if (DeviceSettings.CurrentProfile.AllowPromptToSendDataOnAppClose)
                    {
                        var records = await GetUnPostedTransactionAsync().ConfigureAwait(true);
                        // The user is asked only when at least one unposted record exists; with
                        // zero records the logout goes ahead silently.
                        if (records.RecordList.Count > 0)
                        {
                            if (await DesktopClient.ShowMessageBoxAsync("Confirmation", "Would you like to send all the data you have collected before logging out?", true, false, false).ConfigureAwait(true) == DialogResult.Yes)
                            {
                                // The screen is locked before SubmitAll starts, and SubmitAll runs
                                // on a thread-pool task.
                                DesktopClient.LockLauncherScreen("Please wait. Posting collected data..");
                                await Task.Run(async () =>
                                {
                                    await SubmitAll();
                                }
                                );
                            }
                        }
                    }
                }
                }
                catch (System.Exception ex)
                {
                    // The lock is released here so the error dialog can be answered.
                    DesktopClient.UnlockLauncherScreen();
                    await DesktopClient.ShowMessageBoxAsync("Error", ex.Message);
                }
                // The view is refreshed whether the posting ran, was declined or failed.
                DesktopClient.UpdateView("");
            }
            // These removals run even without a prior login, so the submit-related actions that
            // ShowSubmit adds disappear on every Login press.
            DesktopClient.CurrentApplication.Actions.RemoveAll(a => a.Name == "Status");
            DesktopClient.CurrentApplication.Actions.RemoveAll(a => a.Name == "InProcess");
            DesktopClient.CurrentApplication.Actions.RemoveAll(a => a.Name == "Submit");
            DesktopClient.RunApplication("Login");
        }

        public void ShowSubmit()
        {
            DesktopClient.Applications["Launcher"].Actions.Add(
                new FieldAction("Submit", Resources.Tool_SubmitLauncher, DoSubmitAll, "Send")
            );
            DesktopClient.Applications["Launcher"].Actions.Add(
                new FieldAction("Status", Resources.Tool_CheckData, CheckStatus, ("Status"))
            );
            DesktopClient.UpdateView("");
        }

        public void CheckStatus()
        {
            DesktopClient.CheckStatus();
        }

        public void CheckInProcess()
        {
            DesktopClient.RunApplication("InProcess");
        }

        public void DoSubmitAll()
        {
            // The task is discarded, so the caller never observes its outcome; all errors are
            // handled inside.
            _ = Task.Run(async () =>
              {
                  // The error is kept and shown after the finally block, so the screen is unlocked
                  // before the error dialog appears.
                  bool thereIsException = false;
                  string ErrorMessage = string.Empty;
                  try
                  {
                      // The dialog and the submission run on the UI thread; an exception thrown
                      // there comes back through this await into the catch below.
                      await Device.InvokeOnMainThreadAsync(async () =>
                      {
                          var rs = await DesktopClient.ShowMessageBoxAsync("Confirmation", "You are about to apply the data collected to your server.  Is it OK to proceed?", true, false, false);
                          if (rs == DialogResult.Yes)
                          {
                              // Send Log
                              {
                                  string strURL = String.Format("Utilities/PostDeviceLogMessage?deviceId={0}&moduleName={1}",
                                       DeviceSettings.DeviceId,
                                       "Launcher-DoSubmitAll");

                                  string message = String.Format("User pressed SEND at Home screen");

                                  // The log post is not awaited, so the submission starts without
                                  // waiting for it, and its result or failure is ignored.
                                  _ = Task.Run(async () =>
                                  {
                                      return await DesktopClient.PostJsonAsync<DataAccess.ResponseSet>(strURL, message);

                                  });

                              }


                              var response = await SubmitAll().ConfigureAwait(true);
                              if (response != null)
                              {
                                  // The report text is StringValue followed directly by
                                  // ErrorDescription, with no separator.
                                  await DesktopClient.ShowMessageBoxAsync("Report", response.StringValue + response.ErrorDescription, false, false, false);
                              }
                          }
                      });
                  }
                  catch (System.Exception ex)
                  {
                      thereIsException = true;
                      ErrorMessage = ex.Message;
                  }
                  finally
                  {
                      // The unlock runs on every path, including when the user answers No.
                      DesktopClient.UnlockLauncherScreen();
                  }
                  if (thereIsException)
                  {
                      await DesktopClient.ShowMessageBoxAsync("Error", ErrorMessage);
                  }
              });
        }
    }


}
