/*
 * Checks whether a newer release of the program exists and whether its developers have posted a
 * message, and reports each outcome through events. Check either reloads the last result from an
 * XML cache file in the startup folder, when less than one full day has passed since the last
 * online check, or calls the remote web service asynchronously. Both paths run ProcessInfo between
 * Begin and End. ProcessInfo compares the new result with the previous one, which is kept whenever
 * Info is set, to decide which notifications to raise. Application settings keep the date of the
 * last online check and whether the developer message has been read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using XSystem.Update.Properties;
using XSystem.Core;
using XSystem.WinControls;
using XSystem.Globalization;

namespace XSystem.Update
{
    public class CheckForNewVersionManager:Component
    {
        public event EventHandler NotifyNewDeveloperMessage;
        public event EventHandler HasDeveloperMessage;
        public event EventHandler Begin;
        public event EventHandler End;
        public event ErrorHandler Error;
        public event EventHandler NotifyNewVersionAvailable;


        /// <summary>
        /// Occurs when new version is availible.
        /// </summary>
        public event EventHandler HasNewVersionAvailable;

        /// <summary>
        /// Occurs when there is no newer version.
        /// </summary>
        public event EventHandler NewVersionNotAvailable;

        /// <summary>
        /// Adding the instance to a designer container lets that container dispose of it.
        /// </summary>
        public CheckForNewVersionManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public CheckForNewVersionManager()
        {
            // -1 means "not set"; Check throws until the caller assigns a real ID.
            FileVersionID = -1;
        }

        private Checker.CheckForNewVersionInfo _info;
        /// <summary>
        /// Every assignment, including a cache load or a null result, first moves the old value
        /// into LastInfo, which ProcessInfo uses to detect a changed developer message.
        /// </summary>
        public Checker.CheckForNewVersionInfo Info { get { return _info; } set { LastInfo = _info; _info = value; } }

        private Checker.CheckForNewVersionInfo LastInfo;

        /// <summary>
        /// Computed once when the type is first used, so the location is fixed for the life of the
        /// process.
        /// </summary>
        public readonly static string CacheFilePath = Path.Combine(Application.StartupPath, TextDecoder.DecodeBase64String("YwBmAG4AdgAuAGQAYQB4AA=="));

        private bool _isBusy;
        public bool IsBusy { get { return _isBusy; } private set { _isBusy = value; } }

        bool _showNewVersionNotification;
        public bool ShowNewVersionNotification { get { return _showNewVersionNotification; } set { _showNewVersionNotification = value; } }

        int _fileVersionID;
        /// <summary>
        /// Get or set file version ID on the remote server.
        /// </summary>
        public int FileVersionID { get { return _fileVersionID; } set { _fileVersionID = value; } }

        /// <summary>
        /// Returns true only when the cache file exists and deserializes. A missing file resets the
        /// read flag so the next message counts as unread. Any error is shown to the user and
        /// yields false, which makes Check fall back to the online call.
        /// </summary>
        private bool LoadFromCached()
        {
            try
            {
                if (File.Exists(CacheFilePath))
                {
                    Info = ObjectXMLSerializer<Checker.CheckForNewVersionInfo>.Load(CacheFilePath);
                    return true;
                }
                else
                {
                    Settings.Default.HasReadDevMessage = false;
                    Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                CoreTools.ShowError(ex);
            }
            return false;
        }

        public void Check(bool useCachedData)
        {
            // This validation runs before the busy test, so a missing ID throws even during a
            // check.
            if (FileVersionID == -1)
                throw new Exception(TextDecoder.DecodeBase64String("UABsAGUAYQBzAGUAIABzAGUAdAAgAEYAaQBsAGUAVgBlAHIAcwBpAG8AbgBJAEQA"));

            // IsBusy stays true from OnBegin until OnEnd; on the online path that is until
            // checker_CheckCompleted finishes, so overlapping calls are ignored.
            if (IsBusy) return;


            try
            {
                bool checkOnline = true;

                if (useCachedData)
                {
                    // TotalDays is truncated. For example, 30 hours ago gives 1.25, then 1, so the
                    // check goes online; 20 hours ago gives 0.83, then 0, so the cache is used.
                    int inaccurateDays = (int)(DateTime.Now - Settings.Default.LastCheckedForNewVersionDate).TotalDays;

                    checkOnline = inaccurateDays > 0;

                    // An absent or unreadable cache still forces an online check.
                    if (!checkOnline)
                        if (!LoadFromCached())
                            checkOnline = true;
                }


                if (checkOnline)
                {
                    Checker.CheckForNewVersion client = new Checker.CheckForNewVersion();
                    // A fresh client is created each time, and the handler is attached before
                    // CheckAsync so the completion callback is received.
                    client.CheckCompleted += new Checker.CheckCompletedEventHandler(checker_CheckCompleted);

                    OnBegin(EventArgs.Empty);
                    client.CheckAsync(FileVersionID);
                }
                else
                {
                    OnBegin(EventArgs.Empty);
                    // false suppresses the new-version notification for cached data;
                    // developer-message notifications can still fire.
                    ProcessInfo(false);
                    OnEnd(EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown synchronously arrive here; failures of the web call are
                // reported by checker_CheckCompleted.
                OnError(ex);
            }
        }

        public void OpenNewVersionUrl()
        {
            if (Info == null)
                return;

            if (!string.IsNullOrEmpty(Info.NewFileUrl))
            {
                Uri newFileUri;
                // Only absolute http or https URLs are launched; any other scheme is silently
                // ignored.
                if (Uri.TryCreate(Info.NewFileUrl, UriKind.Absolute, out newFileUri)
                    && (newFileUri.Scheme == Uri.UriSchemeHttp || newFileUri.Scheme == Uri.UriSchemeHttps))
                    CoreTools.RunProcess(newFileUri.AbsoluteUri);
            }
        }

        /// <summary>
        /// canNotify gates only the new-version notification.
        /// </summary>
        private void ProcessInfo(bool canNotify)
        {
            if (Info == null)
                return;

            if (!string.IsNullOrEmpty(Info.NewFileUrl))
            {
                OnHasNewVersionAvailable(EventArgs.Empty);
                if (canNotify)
                    OnNotifyNewVersionAvailable(EventArgs.Empty);
            }
            else
                OnNewVersionNotAvailable(EventArgs.Empty);

            if (!string.IsNullOrEmpty(Info.CurrentDeveloperMessage))
            {
                OnHasDeveloperMessage(EventArgs.Empty);


                // With a previous result, the message counts as new when its text differs
                // (ignoring case) or its priority changed; otherwise it depends on whether the
                // user has read it yet.
                if (LastInfo != null && (
                    !string.Equals(LastInfo.CurrentDeveloperMessage, Info.CurrentDeveloperMessage, StringComparison.OrdinalIgnoreCase)
                    || LastInfo.CurrentDeveloperMessagePriority!=Info.CurrentDeveloperMessagePriority))
                        OnNotifyNewDeveloperMessage(EventArgs.Empty);
                else if (!Settings.Default.HasReadDevMessage)
                    OnNotifyNewDeveloperMessage(EventArgs.Empty);

            }
        }

        
        /// <summary>
        /// Runs when the asynchronous web call completes, and ends the online path started by
        /// Check.
        /// </summary>
        private void checker_CheckCompleted(object sender, Checker.CheckCompletedEventArgs e)
        {

            try
            {
                if (e.Error != null)
                    OnError(e.Error);
                else
                {
                    // Assigning here shifts the previous result into LastInfo before ProcessInfo
                    // compares them.
                    Info = e.Result;

                    if (Info == null)
                    {
                        if (MessageBox.Show(TextDecoder.DecodeBase64String("UwBvAG0AZQB0AGgAaQBuAGcAIAB3AGUAbgB0ACAAdwByAG8AbgBnACAAdwBoAGkAbABlACAAYwBoAGUAYwBrAGkAbgBnACAAZgBvAHIAIABuAGUAdwAgAHYAZQByAHMAaQBvAG4ALAAgAGQAbwAgAHkAbwB1ACAAdwBhAG4AdAAgAHQAbwAgAHIAZQBwAG8AcgB0ACAAaQB0ACAAPwA="), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                        {
                            CoreTools.RunProcess(string.Format(TextDecoder.DecodeBase64String("aABSAHQAdAA7O25aY0Q far/PGFNcJhgamwtalwuZmxlZmxlcGFnZS5jb20vYXBwL3RzdWlrdW5vcmkvMTAwSS9yZXBvcnRfZXJyb3I="), FileVersionID));
                        }
                        // Error is raised with a null exception for an empty result, so handlers
                        // must accept null.
                        OnError(null);
                    }
                    else ProcessInfo(true);
                }
            }finally
            {
                // End always fires here, clearing IsBusy. The cache and the check date are updated
                // only after a successful non-null result, so a failed call does not postpone the
                // next online check.
                OnEnd(EventArgs.Empty);
                if (e.Error == null && Info != null)
                {
                    ObjectXMLSerializer<Checker.CheckForNewVersionInfo>.Save(Info, CacheFilePath);
                    Settings.Default.LastCheckedForNewVersionDate = DateTime.Now;
                    Settings.Default.Save();
                }
            }
        }

        public void ShowDeveloperMessage()
        {
            if (Info == null)
                return;

            // With no message text, an information box is shown and the read flag is left
            // unchanged.
            if (string.IsNullOrEmpty(Info.CurrentDeveloperMessage))
            {
                CoreTools.ShowInfo(TextDecoder.DecodeBase64String("RABvACAAIABuAG8AdAAgAGgAYQB2AGUAIABhAG4AeQAgAG0AZQBzAHMAYQBnAGUACgBkAG8AbgAnAHQAIAB3AG8AcgByAHkAIAA6ACkA"));
            }
            else
            {
                try
                {
                    using DeveloperMessageDialog dialog = new DeveloperMessageDialog();
                    dialog.DisplayHtml(Info.CurrentDeveloperMessage, Info.CurrentDeveloperMessagePriority);
                    dialog.ShowDialog();
                }
                finally
                {
                    // The message is marked read even if the dialog throws.
                    Settings.Default.HasReadDevMessage = true;
                    Settings.Default.Save();
                }
            }
        }


        /// <summary>
        /// Called only from ProcessInfo after Info was checked for null.
        /// </summary>
        protected void OnNotifyNewDeveloperMessage(EventArgs e)
        {
            // The message is marked unread first. For Highest priority the dialog opens
            // immediately and sets it back to read, so handlers then see it as read.
            Settings.Default.HasReadDevMessage = false;
            Settings.Default.Save();

            if (Info.CurrentDeveloperMessagePriority == Checker.Priority.Highest)
                ShowDeveloperMessage();

            if (NotifyNewDeveloperMessage != null)
                NotifyNewDeveloperMessage(this, e);
        }

        protected void OnBegin(EventArgs e)
        {
            // The flag is changed before handlers run, so they observe the new busy state.
            IsBusy = true;

            if (Begin != null)
                Begin(this, e);
        }

        protected void OnEnd(EventArgs e)
        {
            IsBusy = false;

            if (End != null)
                End(this, e);
        }

        protected void OnError(Exception ex)
        {
            if (Error != null)
                Error(ex);
        }

        protected void OnHasDeveloperMessage(EventArgs e)
        {
            if (HasDeveloperMessage != null)
                HasDeveloperMessage(this, e);
        }

        protected void OnHasNewVersionAvailable(EventArgs e)
        {
            if (HasNewVersionAvailable != null)
                HasNewVersionAvailable(this, e);
        }

        protected void OnNewVersionNotAvailable(EventArgs e)
        {
            if (NewVersionNotAvailable != null)
                NewVersionNotAvailable(this, e);
        }

        protected void OnNotifyNewVersionAvailable(EventArgs e)
        {
            // The taskbar pop-up is optional; the NotifyNewVersionAvailable event is raised either
            // way.
            if (ShowNewVersionNotification)
            {
                TaskbarNotifyFormManager taskbarNotify = new TaskbarNotifyFormManager(new NewVersionAvailableDialog(this));
                taskbarNotify.Show(400, 5000, 500);
            }

            if (NotifyNewVersionAvailable != null)
                NotifyNewVersionAvailable(this, e);
        }
    }
}
