/*
 * Invokes a delegate on a thread with a chosen COM apartment state and hands back its return value
 * or rethrows its failure. The constructor stores the settings, TrdRun invokes the delegate and
 * writes Result and Error, and the caller inspects those two fields after the work ends. Run
 * reuses the calling thread when its apartment already matches; otherwise it blocks while polling
 * a new thread. RunInNewThread always starts a thread and keeps the Windows Forms message loop
 * pumping while it waits. The static helpers build a one-off instance for each call.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace JalvoBex
{
    /// <summary>
    /// Execute method
    /// </summary>
    public class ExecuteMethod
    {
        private ApartmentState state;
        private Delegate method;
        private object[] args;
        private Exception error;
        private object result;

        public object Result
        {
            get
            {
                return result;
            }
            protected set
            {
                this.result = value;
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
            protected set
            {
                this.error = value;
            }
        }

        public ApartmentState State
        {
            get
            {
                return state;
            }
            protected set
            {
                this.state = value;
            }
        }

        public Delegate Method
        {
            get
            {
                return method;
            }
            protected set
            {
                method = value;
            }
        }

        public object[] Args
        {
            get
            {
                return args;
            }
            protected set
            {
                args = value;
            }
        }

        /// <summary>
        /// Khoi tao gia tri
        /// </summary>
        /// <param name="state">Kieu thread se duoc tao</param>
        /// <param name="method">Ham can chay</param>
        /// <param name="args">Cac tham so</param>
        public ExecuteMethod(ApartmentState state, Delegate method, params object[] args)
        {
            State = state;
            Method = method;
            Args = args;
        }

        /// <summary>
        /// Chay method
        /// </summary>
        /// <returns>Ket qua thu duoc</returns>
        public object Run()
        {
            // With a null Method nothing runs and the call returns the existing Result, which is
            // null on a fresh instance.
            if (Method != null)
            {
                if (Thread.CurrentThread.GetApartmentState() == State)
                {
                    TrdRun();
                }
                else
                {
                    // The caller waits by polling IsAlive every 50 ms rather than joining, and it
                    // processes no window messages during that wait.
                    Thread newThread = new Thread(TrdRun);
                    newThread.Name = Method.Method.Name;
                    // SetApartmentState must be called before Start, since a started thread's
                    // apartment can no longer be set.
                    newThread.SetApartmentState(State);
                    newThread.Start();
                    while (newThread.IsAlive)
                    {
                        Thread.Sleep(50);
                    }
                }

            }

            if (Error != null)
            {
                // The delegate's own exception is wrapped in a new Exception with the same
                // message, so callers reach the original through InnerException.
                throw new Exception(Error.Message, Error);
            }
            return Result;
        }

        public object RunInNewThread()
        {
            if (Method != null)
            {
                Thread newThread = new Thread(TrdRun);
                newThread.Name = Method.Method.Name;
                newThread.SetApartmentState(State);
                newThread.Start();

                while (newThread.IsAlive)
                {
                    // DoEvents lets the UI keep handling messages during the wait, so other UI
                    // handlers can run before this method returns.
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }

            if (Error != null)
            {
                throw new Exception(Error.Message, Error);
            }

            return Result;
        }

        protected virtual void TrdRun()
        {
            try
            {
                // Both fields are cleared first so that a repeated run on the same instance does
                // not report the previous call's value or failure.
                Result = null;
                Error = null;
                Result = Method.DynamicInvoke(Args);
            }
            catch (Exception e)
            {
                // DynamicInvoke wraps what the target throws; Error keeps the target's own
                // exception.
                Error = e is System.Reflection.TargetInvocationException ? e.InnerException : e;
            }
        }

        /// <summary>
        /// chay phuong thuc
        /// </summary>
        /// <param name="state">kieu thread se tao loai gi</param>
        /// <param name="method">phuong thuc se chay</param>
        /// <param name="args">tham so cua ham</param>
        /// <returns>tra ve ket qua tuong ung</returns>
        public static object Run(ApartmentState state, Delegate method, params object[] args)
        {
            return (new ExecuteMethod(state, method, args).Run());
        }

        public static object RunInNewThread(ApartmentState state, Delegate method, params object[] args)
        {
            return (new ExecuteMethod(state, method, args).RunInNewThread());
        }
    }
}
