using System.Threading.Tasks;

namespace Renvivik.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// For EXTREMELY extraordinary cases where we need to not wait for it explicitly.
        /// Could be a fire and forget. You only use DoNotAwait instead using an await if you don't give a damn what happens
        /// with the operation (it can crash, it can succeed, you don't care)
        /// </summary>
        /// <param name="task"></param>
        public static void DoNotAwait(this Task task) { }
    }
}
