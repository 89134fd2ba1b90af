/*
 * Keeps the IIS sites listed in LstCur and shown in siteGrid in step with IIS through iisHelper,
 * and sets the grid's column widths. Sites can be removed from the list, started, added and
 * edited. Adding and editing call iisHelper.ChangeSite or CreateSite first and change LstCur only
 * when that call returns true. Results come back as strings, where an empty string means success
 * and any other text is an error message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;									// 编码问题                         
using System.Diagnostics;							// 判断其他应用程序是否启动 
using System.Text.RegularExpressions;			// 用于相对路径转绝对路径  
using System.Windows.Forms;						// 消息框；
using System.Drawing;                                   //for icon
using System.Drawing.Imaging;
using IIS7;


namespace WellaDor
{
    public partial class Form00_Main
    {

		/// <summary>
		/// Needs at least nine columns. Each column but the last keeps its current Width. For
		/// example, with exactly nine columns and a grid 1200 wide, the first eight fixed widths
		/// sum to 920, so 280 is left and the last column gets 280.
		/// </summary>
		private void ConfigureGridColumns()
		{
		    siteGrid.Columns[0].Width = 80;
		    siteGrid.Columns[1].Width = 80;
		    siteGrid.Columns[2].Width = 80;
		    siteGrid.Columns[3].Width = 160;
		    siteGrid.Columns[4].Width = 160;
		    siteGrid.Columns[5].Width = 200;
		    siteGrid.Columns[6].Width = 80;
		    siteGrid.Columns[7].Width = 80;
		    siteGrid.Columns[8].Width = 160;

		    // Column 4 sizes itself to its cells, so its width in the sum below may differ from
		    // 160.
		    siteGrid.Columns[4].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells ;

		    int iRestWidth = siteGrid.Width;//表格宽度

		    //减去除最后一列外每一列的宽度
		    for (int i = 0; i < siteGrid.Columns.Count - 1 ; i++)
		    {
		        iRestWidth -= siteGrid.Columns[i].Width;
		    }

		    //如果还有空间，最后一列占满剩余宽度
		    if ( iRestWidth > 160 )
		        siteGrid.Columns[siteGrid.Columns.Count - 1].Width = iRestWidth;
		}


        /// <summary>
        /// Removes only the first site whose name matches exactly, and only from LstCur; IIS is not
        /// touched. A name that is not found also returns "", the same as success.
        /// </summary>
        public string RemoveSite(string name)
        {
            string error = "";

            try
            {
                System.Collections.Generic.IEnumerator<clsSite> siteEnum = this.LstCur.GetEnumerator();
                clsSite found = null;
                try
                {
                    while ( siteEnum.MoveNext())
                    {
                        clsSite site = (IIS7.clsSite)siteEnum.Current;

                        if ( site.Name == name )
                        {
                            found = site;
                            break;
                        }
                    }
                }
                finally
                {
                    if ( siteEnum != null )
                        siteEnum.Dispose();
                }

                // The removal happens after the enumerator is disposed, so the list is not changed
                // while it is being enumerated.
                if ( found != null )
                    this.LstCur.Remove(found);
            }
            catch ( Exception e )
            {
                // Any exception is logged, and its message becomes the return value.
                AppGlobals.AppendAppLog("clsSites.RemoveSite:" + e.Message, true);
                error = e.Message;
            }

            return error ;
        }

        /// <summary>
        /// Starts the first site whose name matches exactly. When no site matches, it returns "",
        /// which a caller cannot tell apart from a successful start.
        /// </summary>
        public string DoRunSite(string stName)
        {
            string rslt = "";
            System.Collections.Generic.IEnumerator<clsSite> e = this.LstCur.GetEnumerator();
            try
            {
                clsSite site = null;
                while ( e.MoveNext() )
                {
                    site = e.Current;
                    if ( site.Name == stName ) {
                        rslt = DoRunSite (site);
                        break;
                    }
                }
            }
            finally
            {
                if ( e != null )
                    e.Dispose();
            }
            return rslt;
        }


        /// <summary>
        /// Tries RunStop up to twice. If the first call returns false, it waits 100 ms and retries.
        /// If that retry also fails, the state becomes the stopping text. If the first call throws,
        /// it waits 200 ms and retries once.
        /// </summary>
        public string DoRunSite(clsSite s)
        {
            string msg = "";
            try
            {
                bool bDo = iisHelper.RunStop(s.Name, true, ref msg);
                if (bDo)
                    s.State = "已运行";
                else
                {
                    AppGlobals.DealyTime(100);
                    bDo = iisHelper.RunStop(s.Name, true, ref msg);
                    if (bDo)
                        s.State = "已运行";
                    else
                        s.State = "正在停止";
                }
            }
            catch (Exception ex)
            {
                DelayMilliseconds(200);
                try
                {
                    bool bDo = iisHelper.RunStop(s.Name, true, ref msg);

                    if (bDo)
                        s.State = "已运行";
                    else
                       s.State = "正在停止";
                }
                catch (Exception ep)
                {
                    // Logs the first exception's message but returns the second one's.
                    AppGlobals.AppendAppLog("启动站点:" + s.Name + " 失败:" + ex.Message, true);            
                    return ep.Message;
                }
            }


            // msg holds whatever RunStop wrote through ref.
            return msg ;
        }



        //添加 站点
        //如果成功，返回""，如果错误，返回 错误信息
        public string AddSite(clsSite site)
        {
            // The helper is reset before any IIS call in this method.
            ResetHelper(GetHelperInstance());
            string msg = "" ;

            // 判断站点相同名称站点新增到IIS发布WEB站点，在IIS7不允许存在。
            System.Collections.Generic.IEnumerator<clsSite> siteEnum = this.LstCur.GetEnumerator();
            clsSite cur = null;
            try
            {

                while (siteEnum.MoveNext())
                {
                    cur = (IIS7.clsSite)siteEnum.Current;
                    // This duplicate check uses clsStrOpt.SameStr, while RemoveSite and DoRunSite
                    // compare with ==. Because of the break, cur stays on the matching site.
                    if (clsStrOpt.SameStr(cur.Name, site.Name))
                    {
                        msg = StringTable.StringLookup.GetText2(14962) + site.Name + "，该站点已经添加";
                        break;
                    }
                }
            }
            finally
            {
                if (siteEnum != null)
                    siteEnum.Dispose();
            }


            if (msg != "")
            {
                // A site whose name already matches a listed one, as judged by clsStrOpt.SameStr,
                // is updated in IIS rather than created. msg is passed by ref, so ChangeSite may
                // replace the duplicate text before it is returned; once updated, the site takes
                // the listed one's row.
                if (iisHelper.ChangeSite(site, site.Name, ref msg))
                {
                    // cur is the matched site, so its position in the list receives the new
                    // object.
                    LstCur[LstCur.IndexOf(cur)] = site;
                    RefreshFwin();
                }
                // The duplicate path returns without calling RefreshWebCount.
                return msg;
            }

            // The site joins LstCur only if IIS creation succeeds. Both refresh calls below run
            // either way.
            if (iisHelper.CreateSite(site, ref msg, false))
            {
                LstCur.Add(site);
            }

            RefreshWebCount();
            RefreshFwin();
            return msg;
        }

        private void OnFormActivated(object sender, System.EventArgs e)
        {
        }

 
        private void OnSettingsClick(object sender, System.EventArgs e)
        {

        }


        private void OnGridSelectionChanged(object sender, System.EventArgs e)
        {
        }



        private void OnAddButtonClick(object sender, System.EventArgs e)
        {
            this.ShowAddForm();
        }

        private void ShowAddForm()
        {
            //添加功能，不作为属性
            Form02_Add Frm = new Form02_Add(this);
            Frm.ShowDialog();
        }


        //属性
        private void EditSelectedSite()
        {
            IIS7.clsSite Cur;
            IIS7.clsSite modified;

            if (this.siteGrid.SelectedRows.Count < 1)
            {
                return;
            }

           Cur = this.siteGrid.SelectedRows[0].DataBoundItem as IIS7.clsSite;
           // The dialog edits a clone, so cancelling leaves the bound item unchanged.
           modified = (IIS7.clsSite)CloneSite(Cur);

           if (!Form02_Add.ShowModify(modified, this))
           {
               return;
           }

            string err = "" ;

            // An unchanged site skips the IIS call and shows no dialog.
            if (Cur.IsEqual(modified))
            {
                return;
            }

            // Cur.Name is passed as the current IIS name because the edit may have renamed the
            // site.
            if (iisHelper.ChangeSite(modified, Cur.Name, ref err))
            {
                CopySite(Cur, modified);

                this.SelectedSite = modified ;

                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(1440), StringTable.StringLookup.GetText2(17218), this);
            }

            // err is checked separately, so an error dialog can follow the success dialog when
            // ChangeSite succeeds but also sets err.
            if (err != "")
            {
                IIS7.MessageDialog.ShowOk(StringTable.StringLookup.GetText2(17248), StringTable.StringLookup.GetText2(17260) + err, this);
            }
        }


        private void OnGridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            bool eThrown = e.ThrowException;
            // The box shows only the ThrowException flag as True or False, not the error text.
            MessageBox.Show(eThrown.ToString(), "数据网格异常警告");

            e.Cancel = true;
        }

        /// <summary>
        /// No code runs on resize, so this handler does not recompute the fill width from
        /// ConfigureGridColumns.
        /// </summary>
        private void OnGridResize(object sender, System.EventArgs e)
        {
        }

    }
}
