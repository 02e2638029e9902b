/*
 * Declares storage for ChatThread objects addressed by a string thread id: save, fetch one or all,
 * and delete one or all.
 */
using System.Collections.Generic;
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Data.Repositories;

public interface IScamGuardRepository
{
    bool SaveChatThread(ChatThread chatThread);
    ChatThread? GetChatThread(string threadId);
    IEnumerable<ChatThread>? GetAllChatThreads();
    bool DeleteChatThread(string threadId);
    bool DeleteAllChatThreads();
}
