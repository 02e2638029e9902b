/*
 * Checks that the ScamGuard repository saves a chat thread with its messages and response output,
 * reads it back, replaces it on a second save, and deletes it. The repository works on a database
 * that migrations have prepared with a password. The password is handed out as a fresh
 * SecureString copy on every request, so the integrity service and the context factory never share
 * one instance.
 */
using System.Security;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Data;
using PelvaZo.Data.Repositories;
using PelvaZo.Data.Services;
using PelvaZo.Services.Dto.ScamGuard;
using Xunit;

namespace PelvaZo.Tests.Data;

[Collection("Database")]
public class ScamGuardRepositoryTests
{
    private readonly ScamGuardRepository _repository;

    public ScamGuardRepositoryTests(DatabaseFolder folder)
    {
        // Resetting the folder before migrating gives every test an empty store. The Database
        // collection stops these tests from running in parallel on the same folder.
        folder.Reset();
        var password = new SecureString();
        foreach (var c in "scam guard history")
        {
            password.AppendChar(c);
        }

        var integrity = new DbIntegrityService(NullLoggerFactory.Instance, _ => password.Copy());
        // Migrations must succeed before the repository's factory opens contexts with the same
        // password.
        Assert.True(integrity.ApplyMigrations());
        _repository = new ScamGuardRepository(NullLoggerFactory.Instance, new AppDbContextFactory(integrity, _ => password.Copy()));
    }

    [Fact]
    public void SavedChatThread_ReadsBackWithItsMessages_AndASecondSaveReplacesIt()
    {
        var thread = new ChatThread { ThreadId = "thread-1", Title = "Is this link safe?", ReportedToolIds = ["call-1"] };
        thread.Messages.Add(new ChatMessage { Id = "m1", ThreadId = "thread-1", Role = Role.User, Content = "example.test" });
        Assert.True(_repository.SaveChatThread(thread));

        thread.LastResponseId = "resp-2";
        thread.Messages.Add(new ChatMessage
        {
            Id = "m2",
            ThreadId = "thread-1",
            Role = Role.Assistant,
            ResponseOutput = [new OutputMessageItem { Id = "out-1", Content = [new OutputTextContent { Text = "Looks safe." }] }]
        });
        // This saves the same ThreadId a second time. The single-thread assertion below shows that
        // it replaced the stored thread rather than adding a second one.
        Assert.True(_repository.SaveChatThread(thread));

        var read = Assert.Single(_repository.GetAllChatThreads());
        Assert.Equal("resp-2", read.LastResponseId);
        Assert.Equal(["call-1"], read.ReportedToolIds);
        Assert.Equal([Role.User, Role.Assistant], read.Messages.Select(m => m.Role));
        // The output item comes back as the derived OutputMessageItem type, so the polymorphic
        // response output survives the round trip.
        var output = Assert.IsType<OutputMessageItem>(Assert.Single(read.Messages[1].ResponseOutput));
        Assert.Equal("Looks safe.", output.Content.Single().Text);

        Assert.Equal("Is this link safe?", _repository.GetChatThread("thread-1").Title);
        Assert.True(_repository.DeleteChatThread("thread-1"));
        Assert.Null(_repository.GetChatThread("thread-1"));
    }
}
