/*
 * Holds the active targets as messages, looks up a target's template and message by id through Try
 * methods, and records shown targets and closed toaster messages.
 */
using System.Collections.Generic;
using PelvaZo.Services.Iris.Models.ControlStatementChain;
namespace PelvaZo.Services.Interfaces
{
    public interface IIrisTargetService
    {
        void UpdateActiveTargets(List<Message> newActiveTargets);
        bool TryGetActiveTarget(int targetId, out Template template, out Message message);
        bool TryGetTemplateFromMessage(Message message, out Template template);
        void TargetWasShown(int targetId);
        bool ToasterMessageIsVisible { get; }
        void ToasterMessageClosed(int messageId);
    }
}
