using Xunit;

// Tests share the device tree (/nand_flash), the registry and one WinForms message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
