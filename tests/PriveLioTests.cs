using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using PriveLio;
using UnityEngine;
using Xunit;

// The online calls, against the server stand-in, reached as api.example through a proxy.
public class PriveLioTests : IDisposable
{
    /// <summary>
    /// One static proxy is shared by all tests; its address is reset to each test's server port.
    /// </summary>
    private static readonly WebProxy proxy = new WebProxy();
    private readonly Server server;

    public PriveLioTests()
    {
        PlayerPrefs.DeleteAll();
        // Binding to port 0 makes the OS pick a free port, which is read and then released for the
        // server.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = Server.Start(port);
        proxy.Address = new Uri("http://127.0.0.1:" + port);
        // HttpClient.DefaultProxy applies to every HttpClient that sets no proxy of its own.
        HttpClient.DefaultProxy = proxy;
    }

    public void Dispose()
    {
        server.Stop();
    }

    // what the job prints: the URLs opened and the log
    private static string Output(Action job)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            job();
        }
        finally
        {
            Console.SetOut(console);
        }
        // Unescaping lets asserts match the JSON in URLs as plain text.
        return Uri.UnescapeDataString(output.ToString());
    }

    private static string Packet(string method, string count)
    {
        return "{\"commands\":[{\"rewardid\":\"7\",\"reward\":[{\"method\":\"" + method + "\",\"param\":[\"coin\",\"" + count + "\"]}]}]}";
    }

    [Fact]
    public void NotifyOpensTheNewNoticeAndFetchesTheCoupons()
    {
        // The first call opens the support board, saves "3" under "latest" and credits 300 coins;
        // a second call opens nothing and credits nothing.
        Assert.Contains("open URL: http://support.example/support/bbs.php", Output(Notify.GetNotification));
        Assert.Equal("3", PlayerPrefs.GetString("latest"));
        Assert.Equal(300, Wallet.GetItemCount("coin"));

        Assert.DoesNotContain("open URL", Output(Notify.GetNotification));
        Assert.Equal(300, Wallet.GetItemCount("coin"));
    }

    [Fact]
    public void CouponCreditsItsItemsOnce()
    {
        Coupon.GetCoupon();
        Assert.Equal(300, Wallet.GetItemCount("coin"));
        Assert.Equal(2, Wallet.GetItemCount("hammer"));
        // A second fetch credits nothing more.
        Coupon.GetCoupon();
        Assert.Equal(300, Wallet.GetItemCount("coin"));
    }

    [Fact]
    public void BbsOpensTheBoardForThisGameAndDevice()
    {
        Assert.Contains("support/bbs.php?data={\"gameid\":\"" + NativeInterface.GetBundleIdentifier() + "\",\"uuid\":\"" + SystemInfo.deviceUniqueIdentifier + "\"}", Output(Bbs.GetNotice));
    }

    [Fact]
    public void ContactCarriesTheVersion()
    {
        Assert.Contains("support/qna.php?data={\"gameid\":\"" + NativeInterface.GetBundleIdentifier() + "\",\"uuid\":\"" + SystemInfo.deviceUniqueIdentifier + "\",\"version\":\"" + NativeInterface.GetBundleVersion() + "\"}", Output(Contact.Show));
    }

    [Fact]
    public void RpcCallsGetItemAndHandsTheIds()
    {
        List<string> ids = null;
        // RunRpc returns "[null]", calls Coupon.GetItem to credit 25 coins, and passes the reward
        // ids to the callback.
        Assert.Equal("[null]", Rpc.RunRpc(Packet("PriveLio.Coupon.GetItem", "25"), r => ids = r));
        Assert.Equal(25, Wallet.GetItemCount("coin"));
        Assert.Equal(new[] { "7" }, ids);
    }

    [Theory]
    [InlineData("System.IO.Path.Combine", "25", "Rpc.Call fail type not found")]
    [InlineData("PriveLio.Coupon.GetItem", "many", "FormatException")]
    public void RpcRunsNothingElse(string method, string count, string error)
    {
        // An unknown type and a count that is not a number are logged, still return "[null]", and
        // credit nothing.
        Assert.Contains(error, Output(() => Assert.Equal("[null]", Rpc.RunRpc(Packet(method, count)))));
        Assert.Equal(0, Wallet.GetItemCount("coin"));
    }

    [Fact]
    public void RpcLogsBrokenJsonWithItsPlace()
    {
        // Empty input gives null; truncated JSON gives null and logs the line and column of the
        // error.
        Assert.Null(Rpc.RunRpc(""));
        Assert.Contains("Line:1  Col:", Output(() => Assert.Null(Rpc.RunRpc("{\"commands\":[{\"rewardid\":"))));
    }
}
