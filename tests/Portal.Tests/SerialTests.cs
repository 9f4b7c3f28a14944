// The portal's tests share one started site and its database: a maintenance window or a changed password of one test
// must not meet another test's sign-in, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
