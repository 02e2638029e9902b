/*
 * Checks ScamGuardChatViewModel over the real ScamGuardService, with fakes for its API and
 * repository. The API fake records the content that starts a conversation and answers with one
 * completed response and a title. The repository fake captures the saved thread and answers true
 * to every call that returns bool. The test sends a padded prompt and checks the trimmed text
 * sent, the two messages shown, streaming off, and the thread saved with its title and last
 * response id.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Data.Repositories;
using PelvaZo.Data.Services;
using PelvaZo.Services.Dto.ScamGuard;
using PelvaZo.Services.Interfaces;
using PelvaZo.ViewModels;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

public class ScamGuardChatTests
{
    [Fact]
    public void Prompt_StartsAConversation_AndTheAnswerIsShownAndSavedWithItsTitle()
    {
        List<IInputContent> sent = null;
        ChatThread saved = null;
        var api = Fake.Of<IScamGuardApi>((method, args) =>
        {
            switch (method.Name)
            {
                case nameof(IScamGuardApi.StartNewConversationWithContentAsync):
                    // args[1] is the content sent, and the response echoes args[0] as its thread
                    // id.
                    sent = (List<IInputContent>)args[1];
                    return Task.FromResult(new ScamGuardResponse
                    {
                        Id = "resp-1",
                        ThreadId = (string)args[0],
                        Status = ResponseStatus.Completed,
                        Output = [new OutputMessageItem { Id = "out-1", Content = [new OutputTextContent { Text = "That link is a known scam." }] }]
                    });
                case nameof(IScamGuardApi.GetConversationTitleAsync):
                    return Task.FromResult("Link check");
            }

            return null;
        });
        var repository = Fake.Of<IScamGuardRepository>((method, args) =>
        {
            if (method.Name == nameof(IScamGuardRepository.SaveChatThread))
            {
                saved = (ChatThread)args[0];
            }

            // Calls returning bool get true. Every other call, including SaveChatThread, gets
            // null.
            return method.ReturnType == typeof(bool) ? true : null;
        });
        var chat = new ScamGuardChatViewModel(new ScamGuardService(api, repository, NullLoggerFactory.Instance), new RegionManager());
        chat.OnNavigatedTo(new NavigationContext(null, null));

        // Send is disabled while the prompt is empty.
        Assert.False(chat.SendCommand.CanExecute());
        chat.Prompt = " Is scam.example safe? ";
        chat.SendCommand.Execute();

        // Surrounding spaces are trimmed before the prompt is sent as a single text item.
        Assert.Equal("Is scam.example safe?", Assert.IsType<InputTextContent>(Assert.Single(sent)).Text);
        Assert.Equal([Role.User, Role.Assistant], chat.Messages.Select(m => m.Role));
        Assert.Contains("known scam", chat.Messages[1].Content);
        Assert.False(chat.IsStreaming);
        Assert.Equal("Link check", saved.Title);
        Assert.Equal("resp-1", saved.LastResponseId);
        Assert.Equal(2, saved.Messages.Count);
    }
}
