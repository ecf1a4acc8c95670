/*
 * Declares the application entry contract: expiry date, VIP and activation state, product id and
 * user name, plus a generic form bound to an ExtensionDbContext type. That form starts a WinForms
 * or WPF start window, builds forms for question sets, runs actions, records activation, and
 * handles exit, software update and the online tutorial.
 */
using System;
using System.Linq.Expressions;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Wellazo.Exams.DataAccess;
using Wellazo.Data.Entity;
using System.Windows;
using System.Windows.Forms;
namespace Wellazo.Exams.Dratetra
{
    public interface IEncryptModuleEntry
    {
        DateTime ExpirseDate { get; }

        bool IsVipVersion { get; }

        string UserName { get; set; }
    }

    public interface IEncryptModuleEntry<T> : IEncryptModuleEntry where T : ExtensionDbContext
    {
        U CreateForm<U>(System.Func<U> action, params Question[] questions) where U : Form;

        string Title { get; set; }
       
        /// <summary>
        /// One overload takes a factory for a WPF Window and the other a factory for a WinForms
        /// Form.
        /// </summary>
        void Run(Func<Window> startWindow);
         
        bool ShowGalrenix { get; set; }

        void Run(Func<Form> startform);

        T DbContext { get; }

        bool IsActivationed { get; }

        string ProductId { get; }

        void StartAction(System.Action action);

        void SetActivationStatus(string subjectid, Guid progid);

        bool StartGeneralExcise(SetNoEventArgs setno, System.Action action);

        void ExitApplication(object sender, EventArgs e);

        void UpdateSoftware();

        void PlayOnlineTutorial();
    }
}
