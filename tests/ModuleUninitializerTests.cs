/*
 * Checks that handlers added to the singleton uninitializer run last-registered first when the
 * unload handler fires.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ModuleSupport;
using Xunit;

public class ModuleUninitializerTests
{
    [Fact]
    public void HandlersRunInReverseOrderOfRegistrationOnUnload()
    {
        var ran = new List<string>();
        ModuleUninitializer uninitializer = ModuleUninitializer._ModuleUninitializer;
        uninitializer.AddHandler((sender, e) => ran.Add("first"));
        uninitializer.AddHandler((sender, e) => ran.Add("second"));

        // The unload handler is non-public, so the test invokes it through reflection with a null
        // sender.
        typeof(ModuleUninitializer)
            .GetMethod("SingletonDomainUnload", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(uninitializer, new object[] { null, EventArgs.Empty });

        Assert.Equal(new[] { "second", "first" }, ran);
    }
}
