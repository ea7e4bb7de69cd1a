/*
 * Lets only the first process holding a named mutex run its action. A later process forwards its
 * command-line arguments as JSON through IPC.SendMessage and returns without running the action.
 */
using DALVOVIK.Utility;
using System;
using System.Threading;

namespace DALVOVIK.Utility
{
    public static class XMutex
    {
        /// <summary>
        /// Each check replaces this field, so Release acts on the most recent mutex.
        /// </summary>
        private static Mutex _mutex;
        public static void Run(string name, Action action, string[] args)
        {
            if(_check(name, args))
            {
                action();
            }
        }
        public static bool Check(string name, string[] args)
        {
            return _check(name, args);
        }
        private static bool _check(string name, string[] args)
        {
            bool createdNew;
            //뮤텍스 생성시 win32로 select를 시킴. 핸들의 유일성을 확인하여 리턴함
            _mutex = new Mutex(true, name, out createdNew);
            // createdNew is true only in the process that created the mutex, and only that process
            // owns it.
            if (createdNew)
            {
                return true;
            }
            //다시 돌릴수도 있으니. 드래그 된것만 보냄.
            //보내기 실패하면?.. 그래 적자.. 죽자.. 상관없다.. 이놈아!
            IPC.SendMessage(_commitArguments(args));
            //이건 반드시 시작하자마자 한번만 실행
            return false;
        }

        /// <summary>
        /// Only args[0] and args[1] are sent, as Program and Filename, giving for example
        /// {"Program": "a", "Filename": "b"}; with no arguments the result is "".
        /// </summary>
        public static string _commitArguments(string[] args)
        {
            if (args.Length != 0)
            {
                var command = new Json();
                command.Add("Program", args[0]);
                if (args.Length > 1)
                {
                    command.Add("Filename", args[1]);
                }
                return command.GetString();
            }
            return "";
        }
        public static void Release()
        {
            // This is valid only after a check returned true, and only on the same thread, since
            // only then is the mutex owned.
            _mutex.ReleaseMutex();
        }
    }
}
