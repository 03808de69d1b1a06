using Xunit;

// The WinForms tests (setup dialog, review screens) share Mono's one X11 driver and see each other's
// open forms, and the WELTERIA tests share the service's one pipe: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
