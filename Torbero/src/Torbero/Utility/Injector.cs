/*
 * Holds one process-wide SimpleInjector container, which is set and read through Current.
 */
using SimpleInjector;

namespace Torbero.Utility {
    public static class Injector {
        public static Container Current { get; set; }
    }
}
