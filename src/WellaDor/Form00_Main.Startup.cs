/*
 * Runs the main form's startup and refresh sequence. ConfigureGrid prepares the window, grid and
 * picture strip, then enables StartupTimer and subscribes UpdateSiteState to the IIS helper's
 * state-change event. The one-shot timer tick reads the IIS version and, only when it is positive,
 * starts a site refresh on a background thread. It also starts the image-loading worker once and
 * sends statistics on another thread. Background work returns to the UI through Invoke in
 * RefreshWebCount and RefreshFwin.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using IIS7;


namespace WellaDor
{
    public partial class Form00_Main : FWin
    {
        #region 页面功能函数
        #region ConfigureGrid
        private void ConfigureGrid(object sender, EventArgs e)
        {
            LoadSettings(errRepairSettings);

            ResetFont(this);

            if (PathHelper.AppPaths.HideToTray)
            {
                ShowTrayIcon();
            }
            else
            {
                BringToFront();
            }

            LayoutImages();

            // This has to be read before ConfigureColumns clears the collection, because that
            // method re-adds this column and skips binding entirely when it is null.
            FirstColumn = siteGrid.Columns[0];

            ConfigureColumns();

            // Enabling the timer defers the IIS version check and site loading to
            // HandleStartupTick, so this handler can finish first.
            StartupTimer.Enabled = true;

            // Indexes 1 to 7 assume the grid has at least eight columns at this point, otherwise
            // an ArgumentOutOfRangeException is thrown.
            siteGrid.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
            siteGrid.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
            siteGrid.Columns[3].SortMode = DataGridViewColumnSortMode.Automatic;
            siteGrid.Columns[4].SortMode = DataGridViewColumnSortMode.Automatic;
            siteGrid.Columns[5].SortMode = DataGridViewColumnSortMode.Automatic;
            siteGrid.Columns[6].SortMode = DataGridViewColumnSortMode.Automatic;
            siteGrid.Columns[7].SortMode = DataGridViewColumnSortMode.Automatic;

            StartBackgroundWork();

            //获得当前服务器状态,并刷新
            IISHelper helper = (IISHelper)GetHelperInstance();
            // From here on, a raised state-change event passes a site name as sender to
            // UpdateSiteState.
            helper.eventStateChage += new HandledEventHandler(UpdateSiteState);
        }
        #endregion

        #region ConfigureColumns
        private void ConfigureColumns()
        {
            // Only the saved first column is added back by hand, and data binding to LstCur has to
            // supply columns 1 to 7 before the SortMode lines run.
            siteGrid.Columns.Clear();

            if (FirstColumn != null)
            {
                siteGrid.Columns.Add(FirstColumn);
                FirstColumn.DataPropertyName = StringTable.StringLookup.GetText2(17108);
                siteGrid.DataSource = LstCur;

                siteGrid.Columns[1].SortMode = DataGridViewColumnSortMode.Automatic;
                siteGrid.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
                siteGrid.Columns[3].SortMode = DataGridViewColumnSortMode.Automatic;
                siteGrid.Columns[4].SortMode = DataGridViewColumnSortMode.Automatic;
                siteGrid.Columns[5].SortMode = DataGridViewColumnSortMode.Automatic;
                siteGrid.Columns[6].SortMode = DataGridViewColumnSortMode.Automatic;
                siteGrid.Columns[7].SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }
        #endregion

        #region UpdateSiteState
        private void UpdateSiteState(object sender, EventArgs e)
        {
            string siteName = sender.ToString();

            if (siteName == null || siteName == "")
            {
                return;
            }

            // The break stops at the first matching site, so if a name appears twice only its
            // first entry gets the new state.
            foreach (clsSite site in LstCur)
            {
                if ((string)GetSiteName(site) == siteName)
                {
                    if (GetSiteState(GetHelperInstance(), siteName))
                    {
                        site.State = "Started";
                    }
                    else
                    {
                        // Any state other than started shows this resource text, not a literal
                        // string.
                        site.State = (string)GetResourceString4(13664);
                    }
                    break;
                }
            }
        }
        #endregion

        #region LayoutImages
        void LayoutImages() {
            int columns = 0;
            int row = 0;
            int imgWidth = 0;
            double gap = 0;

            if (this.Width == 0)
            {
                return;
            }

            gap = 6;
            // Each picture needs about 190 pixels, so a form narrower than 190 gets zero columns
            // and the method returns.
            columns = this.Width / 190;
            if (columns == 0)
            {
                //处理除0出错
                return;
            }

            // Example: Width 800 gives 4 columns and imgWidth (800 - 24) / 4 = 194. The next line
            // recomputes gap by integer division as 24 / 5 = 4, the leftover width spread over
            // five gaps.
            imgWidth = (int)(this.Width - columns * gap) / columns;
            gap = (this.Width - columns * imgWidth) / (columns + 1);
            row = 0;
            foreach (System.Windows.Forms.Control c in ContentPanel.Controls)
            {
                if (c is PictureBox)
                {
                    c.Top = DeletePicture.Top;
                    c.BackgroundImageLayout = ImageLayout.Stretch;
                    c.Width = imgWidth;
                    c.Height = 60;
                    // The last two characters of each picture's name must be digits. A name ending
                    // in "03" gives slot 2 and Left 2*194 + 3*4 = 400 at Width 800, and non-digits
                    // make int.Parse throw.
                    row = int.Parse(c.Name.Substring(c.Name.Length - 2)) - 1;
                    c.Left = (int)(row * c.Width + (row + 1) * gap);
                }
            }
        }

        #endregion

        #region HandleStartupTick
        private void HandleStartupTick(object sender, EventArgs e)
        {
            // The timer is turned off first so this startup work runs only once.
            StartupTimer.Enabled = false;

            ConfigureGridColumns();

            IisVersion = GetIisVersion();

            if (IisVersion > 0)
            {
                StatusLabel.Text = "测试次数: " + IisVersion.ToString();
            }

            if (IisVersion > 0)
            {
                RefresCurrentWeb();
            }

            // This starts a loader only while workerThread is null, so repeated calls do not start
            // a second LoadImageList thread.
            ResetWorkerThread();

            // The statistics thread is not stored and is never joined.
            Thread th = new Thread(SendOpenStatistics);
            th.Start();
        }
        #endregion

        #region StartWorkerThread
        private void StartWorkerThread()
        {
            Thread th = new Thread(SendDailyOverflowStats);
            th.Start();
        }
        #endregion

        #region OnStartWorkers
        private void OnStartWorkers(object sender, EventArgs e)
        {
            // Every call starts a new daily-stats thread, while the image loader is started at
            // most once.
            StartWorkerThread();
            ResetWorkerThread();
        }
        #endregion

        #region ResetWorkerThread
        private void ResetWorkerThread()
        {
            if (workerThread == null)
            {
                workerThread = new Thread(LoadImageList);
                workerThread.Start();
            }
        }
        #endregion

        #region 开启循环
        public void RefreshStart()
        {
            RefreshTimer.Enabled = true;
        }
        #endregion

        #region HandleRefreshTick 启动循环
        private void HandleRefreshTick(object sender, EventArgs e)
        {
            // Disabling before refreshing makes each RefreshStart produce a single refresh.
            RefreshTimer.Enabled = false;
            RefresCurrentWeb();
        }
        #endregion

        #region 网络操作函数

        #region RefresCurrentWeb {刷新}
        protected void RefresCurrentWeb()
        {
            RefreshState clsRefresh = new RefreshState();
            clsRefresh.Owner = this;

            // This transfer runs even when the IIS check below fails. LstCur is cleared only when
            // the check passes.
            TransferSitesToList();

            if (!CheckIisInstalled(this))
            {
                return;
            }

            LstCur.Clear();

            clsRefresh.Index = 0;
            clsRefresh.SiteNames = iisHelper.GetSitesString();
            // The previous ThRefresh reference is replaced without waiting for that thread to
            // finish.
            ThRefresh = new Thread(clsRefresh.Run);

            ThRefresh.Start();
        }
        #endregion

        #region 刷新站点 RefreshWebCount
        public void RefreshWebCount()
        {
            // Invoke blocks the calling background thread until UpdateCountLabel has run on the UI
            // thread.
            Invoke(new MethodInvoker(UpdateCountLabel));
        }
        #endregion

        #region RefreshFwin 刷新到主线程上
        private void RefreshFwin()
        {
            Invoke(new MethodInvoker(NumberGridRows));
        }

        #endregion

        #endregion 网络操作函数

        #endregion 页面功能函数
    }
}
