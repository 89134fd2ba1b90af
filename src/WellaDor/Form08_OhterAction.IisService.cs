/*
 * Handlers for an IIS admin form control the W3SVC service through clsIISWebService. Each handler
 * reads the service state as a string and compares it with ServiceControllerStatus names before
 * calling stop or run, then reports the result in a modal message. An empty string returned from
 * stop or run counts as success, and any other text is shown as the failure reason.
 * RunSelectedAction launches external programs through DoCmdAsyn, one for each checked radio
 * button.
 */
using System;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form08_OhterAction : IIS7.FWin
    {
        private void OnRestartIisClick(object e, EventArgs f)
        {
            string m = clsIISWebService.GetServicState("W3SVC");
            // Restart goes ahead only from Stopped or Running, so a pending state such as
            // StartPending is reported rather than acted on.
            if (m == System.ServiceProcess.ServiceControllerStatus.Stopped.ToString()
                || m == System.ServiceProcess.ServiceControllerStatus.Running.ToString())
            {
                m = clsIISWebService.ServicStop("W3SVC");
                // This assignment overwrites the stop call's result, so the message below reflects
                // only the run call.
                m = clsIISWebService.ServicRun("W3SVC");
                if (m == "")
                {
                    IIS7.MessageDialog.ShowOk("成功", "重启IIS成功", this);
                }
                else
                {
                    IIS7.MessageDialog.ShowOk("失败", "重启IIS失败,原因:" + m, this);
                }
            }
            else
            {
                IIS7.MessageDialog.ShowOk("失败", "IIS状态:" + m, this);
            }
        }

        private void OnStartIisClick(object e, System.EventArgs f)
        {
            string m = clsIISWebService.GetServicState("W3SVC");
            // A start is tried only from Stopped, and Running gets its own message.
            if (m == System.ServiceProcess.ServiceControllerStatus.Stopped.ToString())
            {
                m = clsIISWebService.ServicRun("W3SVC");
                if (m == "")
                {
                    IIS7.MessageDialog.ShowOk("成功", "启动IIS成功", this);
                }
                else
                {
                    IIS7.MessageDialog.ShowOk("失败", "启动IIS失败,原因:" + m, this);
                }
            }
            else if (m == System.ServiceProcess.ServiceControllerStatus.Running.ToString())
            {
                IIS7.MessageDialog.ShowOk("失败", "IIS已在运行", this);
            }
            else
            {
                IIS7.MessageDialog.ShowOk("IIS状态:", m, this);
            }
        }

        private void OnStopIisClick(object e, System.EventArgs f)
        {
            string m = clsIISWebService.GetServicState("W3SVC");
            // A stop is tried only from Running, and any other state is displayed unchanged.
            if (m == System.ServiceProcess.ServiceControllerStatus.Running.ToString())
            {
                m = clsIISWebService.ServicStop("W3SVC");
                if (m == "")
                {
                    IIS7.MessageDialog.ShowOk("成功", "停止IIS成功", this);
                }
                else
                {
                    IIS7.MessageDialog.ShowOk("失败", "停止IIS失败,原因:" + m, this);
                }
            }
            else if (m == System.ServiceProcess.ServiceControllerStatus.Stopped.ToString())
            {
                IIS7.MessageDialog.ShowOk("失败", "IIS已停止", this);
            }
            else
            {
                IIS7.MessageDialog.ShowOk("IIS状态:", m, this);
            }
        }

        private void RunSelectedAction()
        {
            // These checks are separate ifs rather than else-if, so each checked button launches
            // its own program.
            if (radioPoolAll.Checked)
            {
                DoCmdAsyn("http.exe", "a1", "Gitee", this, stopIisButton);
            }
            if (radioPoolStopped.Checked)
            {
                DoCmdAsyn(".\\IISWebTools.exe", "a1", "Gitee", this, stopIisButton);
            }
            if (radioPoolRunning.Checked)
            {
                DoCmdAsyn(".\\https.exe", "a1", "Gitee", this, stopIisButton);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, when disposing is
            // true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
