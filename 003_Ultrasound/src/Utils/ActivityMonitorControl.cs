/*
 * Keeps a static list of open forms so they can be closed together. AddActivity appends and logs
 * the list, RemoveActivity drops one entry, and RemoveAllActivity closes and disposes every listed
 * form, then empties the list. isRemoveAllActivity is set true during a bulk close and reset to
 * false by the next AddActivity, so code running while a form closes can tell a bulk close from a
 * single one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DALVOVIK.Utility;                    // for Log

namespace Ultrasound.Utils
{
    public static class ActivityMonitorControl
    {
        public static List<Form> mActivityMonitorControl = new List<Form>();
        public static bool isRemoveAllActivity = false;
        public static void AddActivity(Form form)
        {
            isRemoveAllActivity = false;
            // There is no duplicate check: adding the same form twice lists it twice, and
            // RemoveActivity removes one occurrence per call.
            mActivityMonitorControl.Add(form);
            Console.WriteLine("2023xxxx Activity is added = {0}", form.Name.ToString());
            Console.WriteLine("2023xxxx Current Activity number = {0}", mActivityMonitorControl.Count);
            if(mActivityMonitorControl.Count>0)
            {
                for(int i=0;i< mActivityMonitorControl.Count;i++)
                {
                    Console.WriteLine("2023xxxx Current Activity{0} list 1_1 = {1}",i , mActivityMonitorControl[i].Name);
                }
            }
            else
            {
                Console.WriteLine("2023xxxx Current Activity count zero 1_2 = {0}" , mActivityMonitorControl.Count);
            }
        }
        public static void RemoveActivity(Form form)
        {
            if(form==null)
            {
                return;
            }
            if(mActivityMonitorControl.Count==0)
            {
                return;
            }
            // A form not in the list is ignored; the null and empty checks above only skip the
            // call and the logging.
            mActivityMonitorControl.Remove(form);
            if (mActivityMonitorControl.Count > 0)
            {
                for (int i = 0; i < mActivityMonitorControl.Count; i++)
                {
                    Console.WriteLine("2023xxxx Current Activity{0} list 2_1 = {1}", i, mActivityMonitorControl[i].Name);
                }
            }
            else
            {
                Console.WriteLine("2023xxxx Current Activity count zero 2_2 = {0}", mActivityMonitorControl.Count);
            }
        }

        public static void RemoveAllActivity()
        {
            if (mActivityMonitorControl.Count > 0)
            {
                // Walks from the end, so indices below i stay valid if closing a form removes it
                // from the list; Clear then drops any entries left over.
                for (int i = mActivityMonitorControl.Count - 1; i >= 0; i--)
                {
                    Console.WriteLine("2023xxxx Current Activity{0} list 2_1 = {1}", i, mActivityMonitorControl[i].Name);
                    Form form = mActivityMonitorControl[i];
                    isRemoveAllActivity = true;
                    form.Close();
                    form.Dispose();
                }
                mActivityMonitorControl.Clear();
            }
        }
    }
}
