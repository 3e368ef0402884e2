/*
 * Exits at once if another copy of this program is running, otherwise sends pending newsletters,
 * then replies, then recommendations.
 */
using System.Diagnostics;
namespace NewsletterSender
{
    class Program
    {
        static void Main(string[] args)
        {
            Process currentDuplicate = CheckRunning();
            if (currentDuplicate != null)
                return;

            Newsletter objN = new Newsletter();
            objN.SendNewsletter();

            Replies objR = new Replies();
            objR.SendReplies();
            objR.SendRecommendations();
        }

        public static Process CheckRunning()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            foreach (Process process in processes)
            {
                // The current process appears in the list too, so it is skipped by ID; a match
                // needs the same name and executable path.
                if (process.Id != current.Id)
                    if (process.MainModule.FileName == current.MainModule.FileName)
                        return process;
            }

            return null;
        }
    }
}
