/*
 * Tracks one candidate's exam session: preparing the student folder, running a one-second timer
 * that advances PassTime, and submitting the paper. InitliazePaper must run before StartExam,
 * because it sets the shared ExamPathHelper.BasePath and creates the FileChangedWatcher that
 * StartExam starts. Pause and Resume need the timer that StartExam creates. Each tick raises
 * OnTimer and, once LeftTime reaches zero on a time-limited exam, calls CommitPaper. CommitPaper
 * raises OnScoring so a handler can cancel; otherwise it stops the timer and watcher, marks the
 * exam Finished and raises AfterCommitPaper.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

using Wellazo.IO.FileWatchers;
using System.Diagnostics;
using Wellazo.IO;

namespace Wellazo.Exams
{
    /// <summary>
    /// 考试相关信息
    /// </summary>
    public class ExamContext
    {
        #region 考试参数
        /// <summary>
        /// 考试基础目录  默认为WEXAM
        /// </summary>
        public string BasePath { get; set; } = System.Configuration.ConfigurationManager.AppSettings["ExamPath"] 
            ?? Path.Combine(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory), "WEXAM");
        /// <summary>
        /// 考生信息
        /// </summary>
        public Student ExamStudent { get; set; } = new Student();

        /// <summary>
        /// 考试模式
        /// </summary>
        public ExamMode ExamMode { get; set; }

        /// <summary>
        /// 考试计时器timer 若null则表示未开始
        /// </summary>
        private Timer TimeUpdateTimer { get; set; }

        /// <summary>
        /// Lets only one timer callback run at a time; a tick that arrives while another is still
        /// running is skipped, not queued.
        /// </summary>
        private readonly object _tickGate = new object();
        
        /// <summary>
        /// 考试ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 考试状态
        /// </summary>
        public ExamStatus ExamStatus { get; set; }

        /// <summary>
        /// 是否限制考试时间
        /// </summary>
        public bool IsTimeLimited { get; set; } = true;

        /// <summary>
        /// 是否通知交卷
        /// </summary>
        public bool NotifyCommit { get; set; }

        /// <summary>
        /// 套卷号
        /// </summary>
        public int SetNo { get; set; }

        /// <summary>
        /// 评分方法
        /// </summary>
        public GradeMethod GradeMethod { get; set; } = GradeMethod.GradeAndShowScore;

        public bool ShowScore
        {
            get { return GradeMethod == GradeMethod.GradeAndShowScore; }
            // NotGrade reads as false here, and setting either value replaces NotGrade with one of
            // the two grading methods.
            set { GradeMethod = value ? GradeMethod.GradeAndShowScore : GradeMethod.GradeNotShowScore; }
        }

        /// <summary>
        /// 允许时间
        /// </summary>
        public TimeSpan AllowTime { get; set; }
        /// <summary>
        /// 已考时间
        /// </summary>
        public TimeSpan PassTime { get; set; }

        /// <summary>
        /// Can go negative; e.g. AllowTime 90 min and PassTime 89:59 give 1 s, and the next tick
        /// gives 0, which triggers the submit.
        /// </summary>
        public TimeSpan LeftTime => AllowTime - PassTime;

        public event EventHandler<EventArgs<ExamContext>> OnTimer;

        public event EventHandler<CancelEventArgs<GradeMethod>> OnScoring;

        public event EventHandler<EventArgs<ExamContext>> AfterCommitPaper;
        #endregion

        /// <summary>
        /// 强制提交,离开考试界面退出程序
        /// </summary>
        public bool IsForceCommit { get; set; }

        /// <summary>
        /// With delaySecond above zero nothing is submitted now: the deadline moves and true is
        /// returned, leaving the tick to submit later. Otherwise it returns false only when an
        /// OnScoring handler cancels, which leaves status, timer and watcher unchanged.
        /// </summary>
        public bool CommitPaper(GradeMethod gradeMethod, int delaySecond = 0, bool isForece = false)
        {
            lock (this)
            {
                IsForceCommit = isForece;
                if (delaySecond <= 0)
                {
                    var e = new CancelEventArgs<GradeMethod>(gradeMethod);

                    // NotGrade finishes the exam without raising OnScoring or AfterCommitPaper.
                    if (gradeMethod == GradeMethod.NotGrade)
                    {
                        //不评分直接退出软件
                        ExamStatus = ExamStatus.Finished;
                        TimeUpdateTimer?.Dispose();
                        FileChangedWatcher?.Stop();
                        return true;
                    }

                    OnScoring?.Invoke(this, e);

                    if (!e.Cancel)
                    {
                        TimeUpdateTimer?.Dispose();

                        ExamStatus = ExamStatus.Finished;

                        FileChangedWatcher?.Stop();

                        AfterCommitPaper?.Invoke(this, new EventArgs<ExamContext>(this));

                        return true;
                    }

                    return false;
                }
                else
                {
                    // E.g. PassTime 40:00 and delaySecond 30 give AllowTime 40:30, so LeftTime is
                    // 30 s and a tick submits about 30 ticks later, but only if IsTimeLimited is
                    // true.
                    AllowTime = PassTime + new TimeSpan(0, 0, delaySecond);
                }
            }
            return true;
        }

        private void TimerCallBack(object o)
        {
            if (!Monitor.TryEnter(_tickGate)) return;
            try
            {
                // Returns before counting once the exam is finished, so a tick racing the submit
                // does nothing.
                if (ExamStatus == ExamStatus.Finished) return;

                // PassTime counts handled ticks at one second each, not wall-clock time.
                PassTime = PassTime.Add(new TimeSpan(0, 0, 1));
                OnTimer?.Invoke(this, new EventArgs<ExamContext>(this));

                // Passes the current GradeMethod property, so a ShowScore change made before
                // expiry decides the method used.
                if (LeftTime.TotalSeconds <= 0 && IsTimeLimited)
                {
                    // CommitPaper disposes the timer once the submit goes through; a cancelled
                    // submit leaves it running, so the next tick tries again.
                    CommitPaper(GradeMethod);
                }
            }
            finally
            {
                Monitor.Exit(_tickGate);
            }
        }

        /// <summary>
        /// 考生目录 WEXAM /No
        /// </summary>
        public virtual string ExamStudentPath
        {
            get
            {
                if (ExamStudent != null)
                {
                    // Named by ExamNo, the same folder ExamPathHelper.StudentPath gives.
                    return Path.Combine(BasePath, ExamStudent.ExamNo);
                }
                // Null when there is no student, and later callers then receive a null path.
                return null;
            }
        }

        /// <summary>
        /// 初始化考试
        /// </summary>
        public void InitliazePaper(bool @continue = false, bool clearAllStudent = true)
        {
            ExamPathHelper.BasePath = BasePath;
            if (!@continue)
            {
                InitExamFolder(clearAllStudent);
            }

            FileChangedWatcher = new FileChangedWatcher(ExamStudentPath);
        }

        public void StartExam()
        {
            ExamStatus = ExamStatus.Examming;
            // A due time of 0 makes the first tick fire at once, so PassTime gains a second
            // immediately.
            TimeUpdateTimer = new Timer(TimerCallBack, null, 0, 1000);
            FileChangedWatcher?.Start();
        }

        public void Pause()
        {
            // Stops ticks without disposing the timer; StartExam must have run first, since that
            // is where the timer is created.
            TimeUpdateTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Resume()
        {
            TimeUpdateTimer.Change(0, 1000);
        }

        /// <summary>
        /// With clearAll, deletes the whole base folder and every student's files in it; otherwise
        /// deletes only this student's folder. Either way, the student folder is recreated empty.
        /// </summary>
        protected virtual void InitExamFolder(bool clearAll = true)
        {
            //检查考生目录
            var path = clearAll ? BasePath : ExamStudentPath;
            
            try
            {
                if (Directory.Exists(path))
                {
                    var dir = new DirectoryInfo(path);
                    dir.DeleteForce();
                }
            }
            catch
            {
                //解除资源占用
                //关闭explorer 再次删除
                var exp = Process.GetProcessesByName("explorer");
                var explorer = exp.FirstOrDefault();
                explorer?.Kill();

                // The retry is not guarded, so a second failure propagates to the caller.
                if (Directory.Exists(path))
                {
                    var dir = new DirectoryInfo(path);
                    dir.DeleteForce();
                }
            }

            Directory.CreateDirectory(ExamStudentPath);
        }


        /// <summary>
        /// 题库信息
        /// </summary>
        public QuestionBankInfo QuestionBank { get; set; }

        /// <summary>
        /// 初始化本地数据库
        /// </summary>
        /// <returns></returns>
        public virtual async Task<bool> InitliazeDbConext()
        {
            // Completes with true at once; the method is virtual so a subclass can supply its own
            // setup.
            return true;
        }

        /// <summary>
        /// 探测文件替换
        /// </summary>
        public FileChangedWatcher FileChangedWatcher { get; set; }
    }
}
