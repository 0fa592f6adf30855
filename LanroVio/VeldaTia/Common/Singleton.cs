using System.Linq;

namespace LanroVio.VeldaTia.Common
{
    /*
        Class Singleton knows that whenever a derived class (to which the type parameter T 
        typically refers to) calls it, it will be by calling C.Instance().
        That way we can instantiate the needed type and still preserve the Singleton pattern. 
        In addition, Singleton has defined a only constructor, protected, which means that 
        only actual instances of the derived classes can be created. The constructor of Singleton 
        is accessible from every class that is derived from it.
    */
    public abstract class Singleton<instanceType>
        where instanceType : new()
    {
        #region Public Class and Methods

        /// <summary>
        /// A static constructor runs once per closed generic type before first use, so each
        /// instanceType gets its own single shared instance.
        /// </summary>
        static Singleton()
        {
            fInstance = new instanceType();
        }

        /// <summary>
        /// Never null once type initialisation succeeds. If instanceType's constructor throws, the
        /// error surfaces as TypeInitializationException on every access.
        /// </summary>
        public static instanceType Instance()
        {
            return fInstance;
        }
        #endregion

        #region Private and protected Methods
        protected Singleton()
        {
        }
        #endregion

        #region Private and protected variable
        private static readonly instanceType fInstance;        
        #endregion
    }
}
