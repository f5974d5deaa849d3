using Xunit;

// Windows Forms keeps one message queue for the process under Mono: tests that show forms and
// pump messages must not run beside each other, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
