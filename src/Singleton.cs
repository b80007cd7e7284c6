using System;
using System.Diagnostics;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Description:
    /// A utility base class to make an Instance a Singleton.
    /// The singleton is created lazily, during the first usage of .Instance.
    /// Usage:
    /// public sealed class MyThingFactory : Singleton< IMyThing, MyThingFactory> {}
    /// Advantage:
    /// The big advantage of deriving an existing program is that is requires
    /// no modification of exisitng code.
    ///
    /// Guidelines should still be followed for implementing a Singleton in C#.
    /// Mark the type as sealed to prevent derivation, which can add complexity.
    /// Create a private default constructor to make sure that no other instance 
    /// can be created.
    /// Make the backing field for the Singleton instance static and private
    /// Typically, the Singleton instance is accessed by a static property 
    /// (recommended).
    ///
    /// Guarenteed to have lazy Initialization: Necessary if your Singleton class
    /// creates expensive resources.
    ///
    /// Thread Safety: Singleton initialization is protected by Monitor. Thread-safe
    /// singleton instances can use shared objects and resources in a threadsafe way.
    ///
    /// First Initialization Cost:: First access is slower than subsequent accesses
    ///
    /// Increased code complexity. 
    /// </summary>
    /// <typeparam name="T"> The interface being Implemented</typeparam>
    /// <typeparam name="TFactory">The type that creates the instance</typeparam>
    public abstract class Singleton<T, TFactory> : ISingletonInstanceCreator<T>
        where T : class
        where TFactory : ISingletonInstanceCreator<T>, new()
    {
        /// <summary>
        /// Protected, so only derived factory types can be constructed.
        /// </summary>
        protected Singleton()
        {
        }

        /// <summary>
        /// A Thread-safe way to get the Instance of the class
        /// that is being Singlecalized
        /// </summary>
        public static T Instance => SingletonInternal.Instance;

        /// <summary>
        /// Resets the singleton. Intended for tests only! DO not use in production code.
        /// </summary>
        protected static void DangerousReset()
        {
            SingletonInternal.DangerousReset();
        }

        /// <summary>
        /// Provides information of how to create a specific instance in your program.
        /// Creation only occurs when it is called through Singleton.Instance.
        /// </summary>
        public abstract T CreateInstance();

        /// <summary>
        /// Each closed generic type has its own copy of these statics, so every T/TFactory pair
        /// gets a separate instance and lock.
        /// </summary>
        private static class SingletonInternal
        {
            internal static T Instance
            {
                get
                {
                    // Lock-free fast path. The field is volatile, so an instance published by one
                    // thread is seen by others.
                    if (null == mInstance)
                    {
                        TFactory factory;

                        lock (mLock)
                        {
                            // Monitor is reentrant, so only the creating thread can get here while
                            // mCreating is true. That happens when CreateInstance reaches Instance
                            // again. Debug builds assert, and release builds hand back null.
                            Debug.Assert(!mCreating, "A circular dependency was detected!");
                            if (mCreating)
                            {
                                return default(T);
                            }

                            try
                            {
                                mCreating = true;

                                // Second check inside the lock: another thread may have created
                                // the instance while this one waited.
                                if (null == mInstance)
                                {
                                    // A fresh factory is built only to call CreateInstance and is
                                    // not kept.
                                    factory = Activator.CreateInstance<TFactory>();
                                    mInstance = factory.CreateInstance();
                                }
                            }
                            finally
                            {
                                // Cleared in finally, so if CreateInstance throws, mInstance stays
                                // null and a later call retries.
                                mCreating = false;
                            }
                        }
                    }
                    return mInstance;
                }
            }

            internal static void DangerousReset()
            {
                lock (mLock)
                {
                    // Reset takes the same lock so it cannot interleave with a creation in
                    // progress.
                    mInstance = default(T);
                    mCreating = false;
                }
            }

            private static volatile T mInstance;
            private static bool mCreating = false;
            private static object mLock = new object();
        }
    }
}
