// The forms under test share one display and one set of registry values, so the tests run one at
// a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
