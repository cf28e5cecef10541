/*
 * Tests check that InvokerCs loads assemblies by file name from the folder holding RalsaDex.dll,
 * builds instances by type name with or without constructor arguments, lists constructors, and
 * calls instance and static methods through reflection. RalsaDexSample gives those calls known
 * targets: two constructors, a method with an out parameter, a static function and a static
 * counter. Instance calls report failure as false or null. A missing static method throws instead.
 */
using System.Reflection;
using RalsaDex;
using Xunit;

// A class of the tests' own assembly, which lies beside RalsaDex.dll, for RalsaDex to reach by name.
public class RalsaDexSample
{
    /// <summary>
    /// Static counter raised by Touch. The static test compares its value before and after the call
    /// rather than expecting an absolute number.
    /// </summary>
    public static int Touched;
    public readonly int Start;

    /// <summary>
    /// One of exactly two constructors, a count that the constructor test asserts.
    /// </summary>
    public RalsaDexSample() { }
    public RalsaDexSample(int start) { Start = start; }

    /// <summary>
    /// When invoked by reflection, the out value is written back into the arguments array.
    /// </summary>
    public int Add(int value, out int doubled) { doubled = 2 * value; return Start + value; }
    public static int Twice(int value) { return 2 * value; }
    public static void Touch() { Touched++; }
}

public class RalsaDexTests
{
    [Fact]
    public void LoadAssemblyFindsTheAssemblyBesideRalsaDex()
    {
        Assembly assembly = InvokerCs.LoadAssembly("ALDENORInterface.dll");
        Assert.NotNull(assembly.GetType("ALDENORInterface.ALDENORToGTCX"));
    }

    [Fact]
    public void CreateInstanceByShortOrFullNameWithOrWithoutArguments()
    {
        // The type is in the global namespace, so its bare name is also its full name.
        Assert.IsType<RalsaDexSample>(InvokerCs.CreateInstance("Tests.dll", "RalsaDexSample"));
        Assert.NotNull(InvokerCs.CreateInstance("ALDENORInterface.dll", "ALDENORInterface.ALDENORToGTCX"));
        var sample = (RalsaDexSample)InvokerCs.CreateInstance("Tests.dll", "RalsaDexSample", new object[] { 5 });
        Assert.Equal(5, sample.Start);
        // An unknown type yields null rather than an exception, with or without arguments.
        Assert.Null(InvokerCs.CreateInstance("Tests.dll", "NoSuchClass"));
        Assert.Null(InvokerCs.CreateInstance("Tests.dll", "NoSuchClass", new object[] { 5 }));
    }

    [Fact]
    public void GetClassConstructorInfoListsTheConstructors()
    {
        ConstructorInfo[] constructors = null;
        Assert.NotNull(InvokerCs.GetClassConstructorInfo("Tests.dll", "RalsaDexSample", ref constructors));
        Assert.Equal(2, constructors.Length);
        Assert.Null(InvokerCs.GetClassConstructorInfo("Tests.dll", "NoSuchClass", ref constructors));
        // On failure the ref array is reset to null, even though the earlier call had filled it.
        Assert.Null(constructors);
    }

    [Fact]
    public void InvokeMethodHandsBackTheReturnValueAndFillsOutParameters()
    {
        object sample = new RalsaDexSample(10);
        object[] arguments = { 4, null };
        object result = null;
        Assert.True(InvokerCs.InvokeMethod(sample, "Add", arguments, ref result));
        // 10 from the constructor plus 4 gives 14, and the out slot receives 2 × 4 = 8.
        Assert.Equal(14, result);
        Assert.Equal(8, arguments[1]);
        Assert.False(InvokerCs.InvokeMethod(sample, "NoSuchMethod", arguments));
        // A call with the wrong number of arguments reports false instead of throwing.
        Assert.False(InvokerCs.InvokeMethod(sample, "Add", new object[] { 4 }));
        // A null arguments array suits a parameterless method. The inherited ToString returns the
        // type's full name, here "RalsaDexSample".
        Assert.True(InvokerCs.InvokeMethod(sample, "ToString", null, ref result));
        Assert.Equal("RalsaDexSample", result);
    }

    [Fact]
    public void InvokeStaticMethodWithAndWithoutAReturnValue()
    {
        object result = null;
        InvokerCs.InvokeStaticMethod("Tests.dll", "RalsaDexSample", "Twice", new object[] { 21 }, ref result);
        Assert.Equal(42, result);
        int touched = RalsaDexSample.Touched;
        InvokerCs.InvokeStaticMethod("Tests.dll", "RalsaDexSample", "Touch");
        Assert.Equal(touched + 1, RalsaDexSample.Touched);
        // Unlike InvokeMethod, an unknown static method throws.
        Assert.ThrowsAny<System.Exception>(() => InvokerCs.InvokeStaticMethod("Tests.dll", "RalsaDexSample", "NoSuchMethod"));
    }
}
