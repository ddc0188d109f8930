/*
 * Keeps one shared FormCollection, created on first use, that forms are added to and removed from
 * through Add and Remove.
 */
namespace RALRATRO.Core
{
    using System.Windows.Forms;

    public static class OpenForms
    {
        private static FormCollection forms;

        /// <summary>
        /// Created on first access, so Add and Remove need no setup call.
        /// </summary>
        public static FormCollection Forms
        {
            get
            {
                if (forms == null)
                {
                    forms = new FormCollection();
                }
                return forms;
            }
        }

        public static void Add(Form form)
        {
            Forms.AddForm(form);
        }

        public static void Remove(Form form)
        {
            Forms.RemoveForm(form);
        }
    }
}
