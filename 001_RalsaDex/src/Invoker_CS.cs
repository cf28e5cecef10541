/*
 * Loads an assembly by file name from the folder of the executing assembly, then uses reflection
 * to find an exported type, create instances, list constructors and call instance or static
 * methods. Each assembly-based entry point goes through LoadAssembly and then matches the
 * requested class against each exported type's short Name or FullName, taking the first match.
 * CreateInstance and GetClassConstructorInfo catch exceptions, write the message to debug output
 * and return null; InvokeMethod reports failure as false; InvokeStaticMethod lets exceptions
 * propagate. The overloads without a return slot dispose the result if it implements IDisposable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace RalsaDex
{
    public class InvokerCs
    {
        public InvokerCs()
        {
        }

        /// <summary>
        /// Resolves assemblyName against the directory of the executing assembly's file, so
        /// "Plugin.dll" becomes that directory plus "Plugin.dll"; under Path.Combine an absolute
        /// assemblyName replaces the base path. Assembly.LoadFrom throws on a missing or invalid
        /// file, which the CreateInstance overloads and GetClassConstructorInfo catch.
        /// </summary>
        public static Assembly LoadAssembly(string assemblyName)
        {
            Assembly currectAss = Assembly.GetExecutingAssembly();
            string basePath = Path.GetDirectoryName(currectAss.Location);

            string assPath = Path.Combine(basePath, assemblyName);

            return Assembly.LoadFrom(assPath);
        }

        public static object CreateInstance(string assemblyName, string className, object[] parms)
        {
            try
            {
                Assembly lAss = LoadAssembly(assemblyName);
                if (null == lAss) return null;

                bool foundFlag = false;
                Type[] types = lAss.GetExportedTypes();

                int i;
                string fullName = null;
                // CompareTo is a case-sensitive, culture-sensitive comparison, so "MyClass"
                // matches the type by short name and "Ns.MyClass" matches it by full name. After
                // the loop, fullName holds the last inspected type's name and is used only when
                // foundFlag is true.
                for (i = 0; i < types.Length; i++)
                {
                    string className1 = types[i].Name;
                    fullName = types[i].FullName;
                    if (className1.CompareTo(className) == 0 || fullName.CompareTo(className) == 0)
                    {
                        foundFlag = true;
                        break;
                    }
                }

                // The arguments in parms select which constructor runs; case is not ignored when
                // the type is looked up again by fullName.
                return foundFlag ? lAss.CreateInstance(fullName, false, BindingFlags.CreateInstance, null, parms, null, null) : null;
            }
            catch (Exception e)
            {
                Debug.WriteLine(" * * * ");
                Debug.WriteLine(e.Message);
            }

            return null;
        }

        public static object CreateInstance(string assemblyName, string className)
        {
            try
            {
                Assembly lAss = LoadAssembly(assemblyName);
                if (null == lAss) return null;

                bool foundFlag = false;
                Type[] types = lAss.GetExportedTypes();

                int i;
                string fullName = null;
                for (i = 0; i < types.Length; i++)
                {
                    string className1 = types[i].Name;
                    fullName = types[i].FullName;
                    if (className1.CompareTo(className) == 0 || fullName.CompareTo(className) == 0)
                    {
                        foundFlag = true;
                        break;
                    }
                }

                // Creates the instance with the type's parameterless constructor.
                return foundFlag ? lAss.CreateInstance(fullName) : null;
            }
            catch (Exception e)
            {
                Debug.WriteLine(" * * * ");
                Debug.WriteLine(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Looks up the exact full name first without throwing, then falls back to the same
        /// Name-or-FullName rule through FindByName. constructors is cleared first, so on any
        /// failure the caller sees null both as the return value and in constructors; on success it
        /// receives the type's public constructors and the loaded assembly.
        /// </summary>
        public static Assembly GetClassConstructorInfo(string assemblyName, string className,
            ref ConstructorInfo[] constructors)
        {
            try
            {
                constructors = null;

                Assembly lAss = LoadAssembly(assemblyName);
                if (null == lAss) return null;

                Type classType = lAss.GetType(className, false, false);
                if (classType == null)
                {
                    Type[] types = lAss.GetExportedTypes();

                    FindByName finder = new FindByName(className);
                    classType = Array.Find(types, finder.Found);
                }

                if (classType == null) return null;

                constructors = classType.GetConstructors();

                return lAss;
            }
            catch (Exception e)
            {
                Debug.WriteLine(" * * * ");
                Debug.WriteLine(e.Message);
            }

            return null;
        }

        /// <summary>
        /// GetMethod(name) finds a public method by name alone, and an overloaded name throws
        /// AmbiguousMatchException, which ends up as false. A null ps counts as zero arguments. Any
        /// exception, including one raised inside the invoked method, returns false and leaves
        /// retValue as it was.
        /// </summary>
        public static bool InvokeMethod(object instance, string methodName, object[] ps, ref object retValue)
        {
            if (instance == null || methodName == null) return false;

            try
            {
                MethodInfo mi = instance.GetType().GetMethod(methodName);
                if (mi == null)
                {
                    throw new Exception(string.Format("Method {0} not found", methodName));
                }

                ParameterInfo[] pinfo = mi.GetParameters();
                if (pinfo.Length != (ps?.Length ?? 0))
                {
                    throw new Exception(string.Format(
                        "Number of parameters does not match for method {0}",
                        methodName));
                }

                retValue = mi.Invoke(instance, ps);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Discards the result, disposing it first when it implements IDisposable.
        /// </summary>
        public static bool InvokeMethod(object instance, string methodName, object[] ps)
        {
            object retVal = null;
            bool ret = InvokeMethod(instance, methodName, ps, ref retVal);
            if (retVal != null)
                (retVal as IDisposable)?.Dispose();

            return ret;
        }

        public static void InvokeStaticMethod(string assemblyName, string className, string methodName,
            object[] ps, ref object retValue)
        {
            Assembly lAss = LoadAssembly(assemblyName);
            if (null == lAss) return;

            bool foundFlag = false;
            Type[] types = lAss.GetExportedTypes();

            // Argument types come from each argument's runtime type, so a null element throws
            // NullReferenceException here. A null or empty ps leaves parTypes null and the method
            // is looked up by name alone.
            Type[] parTypes = null;
            if (null != ps)
            {
                int count = ps.Length;
                if (count > 0)
                {
                    parTypes = new Type[count];
                    for (int i = 0; i < ps.Length; i++)
                    {
                        parTypes[i] = ps[i].GetType();
                    }
                }
            }

            int typeIndex;
            string fullName;
            for (typeIndex = 0; typeIndex < types.Length; typeIndex++)
            {
                string currTypeName = types[typeIndex].Name;
                fullName = types[typeIndex].FullName;
                if (currTypeName.CompareTo(className) == 0 || fullName.CompareTo(className) == 0)
                {
                    foundFlag = true;
                    break;
                }
            }

            // An unmatched class returns silently and leaves retValue unchanged.
            if (!foundFlag) return;

            // With argument types, the overload matching them is chosen; without them, an
            // overloaded name throws AmbiguousMatchException.
            MethodInfo mi = null != parTypes
                ? types[typeIndex].GetMethod(methodName, parTypes)
                : types[typeIndex].GetMethod(methodName);
            if (mi == null)
            {
                throw new Exception(string.Format("Method {0} not found in class {1}",
                    methodName, className));
            }

            // The count check runs only when ps is non-null; a null ps against a method with
            // parameters fails inside Invoke instead.
            if (ps != null)
            {
                ParameterInfo[] pinfo = mi.GetParameters();
                if (ps.Length != pinfo.Length)
                {
                    throw new Exception(string.Format(
                        "Number of parameters in calss {0} does not match for method {1}",
                        className, methodName));
                }
            }

            // The target is null because the method is static; exceptions from the call propagate
            // to the caller.
            retValue = mi.Invoke(null, ps);
        }

        public static void InvokeStaticMethod(string assemblyName, string className, string methodName,
            object[] ps)
        {
            object retVal = null;

            InvokeStaticMethod(assemblyName, className, methodName, ps, ref retVal);
            (retVal as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Calls the method with no arguments and disposes a disposable result.
        /// </summary>
        public static void InvokeStaticMethod(string assemblyName, string className, string methodName)
        {
            object retVal = null;
            object[] ps = null;
            InvokeStaticMethod(assemblyName, className, methodName, ps, ref retVal);
            (retVal as IDisposable)?.Dispose();
        }

        public static void ShowExceptionDetails(Exception e)
        {
        }
    }
}

/// <summary>
/// Holds a class name so Array.Find can apply the same Name-or-FullName rule as the loops in
/// InvokerCs.
/// </summary>
internal class FindByName
{
    private readonly string className;

    public FindByName(string className)
    {
        this.className = className;
    }

    public bool Found(Type x)
    {
        return (x.Name.CompareTo(className) == 0) || (x.FullName.CompareTo(className) == 0);
    }
}
