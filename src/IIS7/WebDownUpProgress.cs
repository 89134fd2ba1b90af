/*
 * Tracks the progress of one download or upload: callers set Size to fix the total and start the
 * wall-clock timer, pass each chunk to AddDidSize, and read Percent, Speed and SpeedString for
 * display. Two clocks are kept: _time, which the Size setter resets, drives TotalSeconds and
 * TotalMilliseconds, while a Stopwatch that AddDidSize or Start starts and Stop pauses is used
 * only for speed. Stop also raises ForceStop so the transfer loop can see a request to halt.
 * IsLost, Err and IsSuccess are plain values that the caller fills in.
 */
using System;
using System.Timers;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.ServiceProcess;
using System.Security.Principal;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Web.Administration;

namespace IIS7 {
    /// <summary>
    /// 定义单个文件下载或上传进度类
    /// </summary>
    public class WebDownUpProgress {
        /// <summary>
        /// 错误信息，如果属性IsLost为true,请使用Err取得错误信息
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _err;
        public string Err {
            get { return _err; }
            set { _err = value; }
        }
        /// <summary>
        /// 获取文件总大小
        /// </summary>
        private long _size = 0;
        public long Size {
            get {
                return _size;
            }
            set {
                // Setting Size also restarts the elapsed-time clock, so set it once, at the start
                // of the transfer.
                _size = value;
                _time = DateTime.Now;
            }
        }
        /// <summary>
        /// 已经运行秒数
        /// </summary>
        public int TotalSeconds {
            get {
                TimeSpan Span = DateTime.Now - _time;
                return (int)Span.TotalSeconds;
            }
        }
        /// <summary>
        /// 已经运行毫秒
        /// </summary>
        public int TotalMilliseconds {
            get {
                TimeSpan Span = DateTime.Now - _time;
                return (int)Span.TotalMilliseconds;
            }
        }
        /// <summary>
        /// 下载是否丢失连接或因其他原因失败
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isLost;
        public bool IsLost {
            get { return _isLost; }
            set { _isLost = value; }
        }
        /// <summary>
        /// 下载是否成功
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isSuccess;
        public bool IsSuccess {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        /// <summary>
        /// 已经下载的大小
        /// </summary>
        private long _didSize;
        public long DidSize {
            get { return _didSize; }
            set { _didSize = value; }
        }
        private Stopwatch sw = new Stopwatch();
        /// <summary>
        /// 下载已经使用的时间，做下载计时使用
        /// </summary>
        DateTime _time;
        /// <summary>
        /// 添加已经下载的大小
        /// </summary>
        /// <param name="value">下载大小</param>
        public void AddDidSize(long value) {
            _didSize += value;
            // When neither Start nor an earlier call has started the stopwatch, the chunk is
            // counted but no speed is computed, because no time has been measured yet.
            if (!sw.IsRunning) {
                sw.Start();
                return;
            }
            long ms = sw.ElapsedMilliseconds;
            if (ms >= 1) {
                // This is the average speed over the whole run in bytes per second, from all bytes
                // so far, the first chunk included: 2048 bytes after 500 ms gives 4096.
                _speed = (int)(_didSize * 1000 / ms);
            } else {
                // Under one millisecond the divisor is taken as 1.
                _speed = (int)(_didSize * 1000 / 1);
            }
        }

        /// <summary>
        /// 获取已经下载的百分比
        /// </summary>
        public float Percent {
            get {
                float percent = 0;
                if (DidSize == 0) {
                    percent = 0;
                } else {
                    // This is long integer division, so the result is a whole number: 50 of 200
                    // gives 25.
                    percent = (this.DidSize * 100 / Size);
                }
                return percent;
            }
        }
        /// <summary>
        /// 获取下载速度
        /// </summary>
        private int _speed = 0;
        public int Speed {
            get {
                return _speed;
            }
        }
        /// <summary>
        /// 获取下载字符串包括单位
        /// </summary>
        public string SpeedString {
            get {
                string strReturn;
                // The tests are strict and the division truncates: exactly 1024 still shows
                // "1024B/S", 4096 shows "4K/S", and 2,000,000 shows "1M/S".
                if (_speed > 1024) {
                    if (_speed > 1048576) {
                        strReturn = (_speed / 1024 / 1024).ToString() + "M/S";
                    }
                    else {
                        strReturn = (_speed / 1024).ToString() + "K/S";
                    }
                }
                else {
                    strReturn = _speed.ToString() + "B/S";
                }
                return strReturn;

            }
        }
        private bool _forceStop = false;
        /// <summary>
        /// 强行停止
        /// </summary>
        public bool ForceStop {
            get {
                return _forceStop;
            }
        }
        /// <summary>
        /// 开始
        /// </summary>
        public void Start() {
            sw.Start();
        }
        /// <summary>
        /// 暂停
        /// </summary>
        public void Stop() {
            // ForceStop stays true after this, and Start resumes the stopwatch without clearing
            // it.
            _forceStop = true;
            sw.Stop();
        }
    }
}
