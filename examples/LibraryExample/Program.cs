// Loads ALDENORInterface.dll by name through RalsaDex, as a host without COM would, and prints what
// each job hands back: a package with a main document and two referenced XML files, its references,
// one reference extracted, and the whole package unpacked.
using System;
using System.IO;
using System.Reflection;
using RalsaDex;

// The folder is reused on each run: CreateDirectory does nothing if it already exists, and the
// three input files are overwritten.
string work = Path.Combine(Path.GetTempPath(), "LibraryExample");
Directory.CreateDirectory(work);
string document = Path.Combine(work, "model.spc");
string plate = Path.Combine(work, "plate.xml");
string beam = Path.Combine(work, "beam.xml");
File.WriteAllText(document, "main document");
File.WriteAllText(plate, "<plate/>");
File.WriteAllText(beam, "<beam/>");
string package = Path.Combine(work, "model.aldenor");

Assembly assembly = InvokerCs.LoadAssembly("ALDENORInterface.dll");
Console.WriteLine("LoadAssembly: " + assembly.GetName().Name);

ConstructorInfo[] constructors = null;
// The array starts as null and the call fills it through the ref parameter; the next line reads
// its Length, so it depends on that.
InvokerCs.GetClassConstructorInfo("ALDENORInterface.dll", "ALDENORToGTCX", ref constructors);
Console.WriteLine("GetClassConstructorInfo: " + constructors.Length + " constructor(s)");

// This call takes the namespace-qualified type name, while the call above takes the bare class
// name.
object converter = InvokerCs.CreateInstance("ALDENORInterface.dll", "ALDENORInterface.ALDENORToGTCX");
Console.WriteLine("CreateInstance: " + converter);

// The arguments in order are the main document, the package to write, one id per reference, the
// reference files, the main document's folder, and one folder per reference. The tests expect an
// empty folder to become References.
bool created = InvokerCs.InvokeMethod(converter, "CreatePackage", new object[] { document, package,
    new[] { "NC1", "NC2" }, new[] { plate, beam }, "Contents", new[] { "", "Drawings" } });
Console.WriteLine("CreatePackage: " + created);

// The three nulls are slots for the method's out parameters. The lines below read the results back
// from this same array.
object[] references = { package, null, null, null };
InvokerCs.InvokeMethod(converter, "GetExternalReferencesInfo", references);
string[] ids = (string[])references[1], names = (string[])references[2], folders = (string[])references[3];
// Assumes the ids, names and folders arrays have the same length.
for (int i = 0; i < ids.Length; i++)
    Console.WriteLine("GetExternalReferencesInfo: " + ids[i] + " " + names[i] + " in '" + folders[i] + "'");

string extracted = Path.Combine(work, "extracted");
InvokerCs.InvokeMethod(converter, "ExtractPackage", new object[] { package, "NC2", extracted });
Console.WriteLine("ExtractPackage: " + string.Join(", ", Directory.GetFiles(extracted)));

// Same out-slot pattern: index 1 receives the main document's path and index 2 the folder it was
// unpacked to.
object[] unpacked = { package, null, null };
InvokerCs.InvokeMethod(converter, "ExtractALDENORFile", unpacked);
Console.WriteLine("ExtractALDENORFile: " + unpacked[1] + " (folder " + unpacked[2] + ")");

object loaded = null;
// Calls a static method by file, class and method name; its return value comes back through the
// ref argument.
InvokerCs.InvokeStaticMethod("RalsaDex.dll", "InvokerCs", "LoadAssembly", new object[] { "ALDENORInterface.dll" }, ref loaded);
Console.WriteLine("InvokeStaticMethod: " + loaded);
