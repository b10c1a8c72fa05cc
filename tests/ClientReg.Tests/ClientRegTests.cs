/*
 * Checks that ClientReg refuses a machine with no registration, by pointing Mono's registry at a
 * fresh, empty temporary folder.
 */
using System;
using System.IO;
using Xunit;

namespace ClientReg.Tests
{
    public class ClientRegTests
    {
        [Fact]
        public void MachineWithoutRegistrationIsRefused()
        {
            // Mono keeps HKLM under MONO_REGISTRY_PATH: the test gets an empty registry of its own.
            string registry = Path.Combine(Path.GetTempPath(), "clientreg-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            try
            {
                var check = new ClientReg("iDEAL").IsClientValid();
                // With no keys present, the check must come back not valid.
                Assert.False(check.isValid);
            }
            finally
            {
                // The temporary registry folder is removed even when the assertion fails.
                if (Directory.Exists(registry)) Directory.Delete(registry, true);
            }
        }
    }
}
