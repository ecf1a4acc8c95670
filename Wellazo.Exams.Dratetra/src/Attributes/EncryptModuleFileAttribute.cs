/*
 * Assembly-level attribute that carries a single settable Name string.
 */
using System;
namespace Wellazo.Exams.Dratetra.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class EncryptModuleFileAttribute : Attribute
    {
        public string Name { get; set; }
    }

}
