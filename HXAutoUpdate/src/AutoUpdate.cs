/*
 * A Windows service that starts a one-second timer and acts on every sixtieth tick, roughly once a
 * minute. On that tick it creates a GetUpdateXml instance if it does not have a working one, and
 * calls its tcGet_Callback. It then starts two other services if they are installed and stopped.
 * If creation or the first call throws, isSuccess is cleared so the next round builds a fresh
 * instance. Start, stop and caught errors are appended to a log file beside the executable through
 * Note.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Timers;
using System.Threading;

namespace HXAutoUpdate
{
    internal class AutoUpdate : ServiceBase
    {
        #region 变量初始化
        /// <summary>
        /// Static, so all appends to the log file through Note are serialized, including those from
        /// overlapping timer callbacks.
        /// </summary>
        static object _locker = new object();
        //定时器
        System.Timers.Timer l_trSet = new System.Timers.Timer();
        /// <summary>
        /// Counts one-second ticks and is reset to 0 when it reaches 60, so the update work runs
        /// once per 60 ticks.
        /// </summary>
        int l_intNum = 0;
        /// <summary>
        /// True once getupdate has been constructed and handed its first call; it is reset only
        /// when that first attempt throws.
        /// </summary>
        private bool isSuccess = false;
        private GetUpdateXml getupdate = null;
        #endregion
        public AutoUpdate() { InitializeComponent(); }

        protected override void OnStart(string[] args)
        {
            try
            {
                // The handler and interval are set before enabling, so the first tick fires about
                // one second after start.
                l_trSet.Elapsed += new ElapsedEventHandler(l_trSet_Elapsed);
                l_trSet.Interval = 1000;
                l_trSet.Enabled = true;
                Note("Service Started" + DateTime.Now.ToString());
            }
            catch (Exception ex)
            {
                Note("启动服务失败：" + ex.Message);
            }
        }
        private void l_trSet_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                l_intNum++;
                if (l_intNum >= 60)
                {
                    l_intNum = 0;
                    if (isSuccess)
                    {
                        // An exception here reaches the outer catch and is logged, but isSuccess
                        // stays true, so the same instance is reused next round.
                        getupdate.tcGet_Callback();
                    }
                    else
                    {
                        try
                        {
                            getupdate = new GetUpdateXml();
                            isSuccess = true;
                            getupdate.tcGet_Callback();
                        }
                        catch
                        {
                            isSuccess = false;
                        }
                    }

                    //启动相关服务
                    StartSer();
                }
            }
            catch (Exception ex)
            {
                Note("l_trSet_Elapsed：" + ex.Message);
            }
        }
        /// <summary>
        /// 服务停止
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                // Disposing the timer stops further Elapsed events before the stop is logged.
                l_trSet.Dispose();
                Note("Service Stopped " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine);
            }
            catch (Exception ex)
            {
                Note("停止服务失败：" + ex.Message);
            }
        }
        protected void Note(string msg)
        {
            lock (_locker)
            {
                string exeFolder = System.AppDomain.CurrentDomain.BaseDirectory;
                string pathLog = Path.Combine(exeFolder, "HXAutoUpdate.log");
                using (StreamWriter writer = new StreamWriter(pathLog, true))
                {
                    // Produces lines like "[time] message": format argument 1 is the timestamp and
                    // argument 0 is the message.
                    writer.WriteLine(string.Format("[{1}] {0}", msg, System.DateTime.Now.ToString()));
                }
            }
        }

        #region 启动相关服务

        /// <summary>
        /// Starts each of the two named services only when it is installed and its status is
        /// Stopped; any exception is swallowed without logging.
        /// </summary>
        private void StartSer()
        {
            try
            {
                if (ServiceIsExisted("WyRemoteControl"))
                {
                    var sc = new System.ServiceProcess.ServiceController("WyRemoteControl");
                    if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                    }
                }
                if (ServiceIsExisted("WyExamDataBak"))
                {
                    var sc = new System.ServiceProcess.ServiceController("WyExamDataBak");
                    if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does a linear scan of installed services, comparing ServiceName with case-sensitive ==,
        /// and returns false when none matches.
        /// </summary>
        private bool ServiceIsExisted(string serviceName)
        {
            var sServices = ServiceController.GetServices();//获取计算机上的服务
            foreach (ServiceController sTemp in sServices)//遍历服务
            {
                if (sTemp.ServiceName == serviceName)//与服务名比对，如果为真，返回ture，否则为假
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "ExamExcrise";
        }

        #endregion
    }
}
