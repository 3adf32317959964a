using Xunit;

// Mono 6.8 can end the test process with a SIGSEGV (in strcmp, under mono_class_from_typeref_checked) when test
// classes that first load different assemblies start side by side, so the classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
