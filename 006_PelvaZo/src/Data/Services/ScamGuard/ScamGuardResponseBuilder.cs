/*
 * Rebuilds one ScamGuardResponse from a stream of typed events fed in order to ProcessEvent, then
 * returned by GetFinalResponse. The response object is created on the first event, and every
 * handler edits it in place. Lifecycle events set identity and status, item and tool events place
 * items by output index, and text deltas are accumulated per output and content index in
 * StringBuilders and copied into the matching message content. Output is padded with null slots so
 * events may target later indexes first. The completion event merges its full output into what
 * streaming built.
 */
using System.Text;
using PelvaZo.Core;
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Data.Services.ScamGuard;

/// <summary>
///     Processes ScamGuard streaming events and reassembles them into a complete ScamGuardResponse.
/// </summary>
public class ScamGuardResponseBuilder
{
    /// <summary>
    /// Keys have the form outputIndex_contentIndex, such as "0_1"; each builder holds all text seen
    /// so far for that content part.
    /// </summary>
    private readonly Dictionary<string, StringBuilder> _contentBuilders = [];

    /// <summary>
    /// GetFinalResponse returns this as is, so it yields null before any event has been processed.
    /// </summary>
    private ScamGuardResponse? _baseResponse;

    /// <summary>
    ///     Process a single streaming event and update the internal response state
    /// </summary>
    /// <param name="eventData">The streaming event to process</param>
    public void ProcessEvent(StreamingEvent eventData)
    {
        _baseResponse ??= new ScamGuardResponse
        {
            Output = []
        };

        // Event types not listed are ignored, though the response object has still been created
        // above.
        switch (eventData.Type)
        {
            case "response.created":
                ProcessResponseCreated(eventData);
                break;

            case "response.in_progress":
                ProcessResponseInProgress(eventData);
                break;

            case "response.output_item.added":
                ProcessOutputItemAdded(eventData);
                break;

            case "response.output_item.done":
                ProcessOutputItemDone(eventData);
                break;

            case "response.text.delta":
                ProcessTextDelta(eventData);
                break;

            case "response.text.done":
                ProcessTextDone(eventData);
                break;

            case "response.content_part.added":
                ProcessContentPartAdded(eventData);
                break;

            case "response.content_part.done":
                ProcessContentPartDone(eventData);
                break;

            // TOOL EVENTS
            case "response.scan_url_tool.in_progress":
            // All four tool kinds share one handler; the item itself carries the tool-specific
            // data.
            case "response.scan_phone_tool.in_progress":
            case "response.scan_email_tool.in_progress":
            case "response.report_indicator_tool.in_progress":
                ProcessToolInProgress(eventData);
                break;

            case "response.scan_phone_tool.completed":
            case "response.scan_email_tool.completed":
            case "response.scan_url_tool.completed":
            case "response.report_indicator_tool.completed":
                ProcessToolCompleted(eventData);
                break;

            // TERMINAL EVENTS
            case "response.completed":
                ProcessResponseCompleted(eventData);
                break;

            case "response.failed":
                ProcessResponseFailed(eventData);
                break;
        }
    }

    /// <summary>
    ///     Get the final reassembled response
    /// </summary>
    /// <returns>The complete ScamGuardResponse</returns>
    public ScamGuardResponse GetFinalResponse() => _baseResponse!;

    /// <summary>
    /// Takes identity and status from the created event; Output is left to later events.
    /// </summary>
    private void ProcessResponseCreated(StreamingEvent eventData)
    {
        if (eventData.Response != null)
        {
            _baseResponse!.Id = eventData.Response.Id;
            _baseResponse.PreviousResponseId = eventData.Response.PreviousResponseId;
            _baseResponse.ThreadId = eventData.Response.ThreadId;
            _baseResponse.Status = eventData.Response.Status;
        }
    }

    private void ProcessResponseInProgress(StreamingEvent eventData)
    {
        if (eventData.Response != null)
        {
            _baseResponse!.Status = eventData.Response.Status;

            // Copy any output items that might be present
            if (eventData.Response.Output != null)
            {
                for (var i = 0; i < eventData.Response.Output.Count; i++)
                {
                    EnsureOutputIndex(i);
                    // ??= keeps items already placed by earlier events and fills only empty slots.
                    _baseResponse.Output[i] ??= eventData.Response.Output[i];
                }
            }
        }
    }

    private void ProcessOutputItemAdded(StreamingEvent eventData)
    {
        if (!eventData.OutputIndex.HasValue)
        {
            return;
        }
        var index = eventData.OutputIndex.Value;
        EnsureOutputIndex(index);

        // Get the output item from the response if available
        BaseOutputItem? outputItem;
        // Item events carry the single affected item at Output[0], not at the event's index.
        if (eventData.Response?.Output is {Count: > 0})
        {
            outputItem = eventData.Response.Output[0];
        }
        else
        {
            // Create a default assistant message item
            outputItem = new OutputMessageItem
            {
                Role = Role.Assistant,
                Content = []
            };
        }

        // Overwrites whatever was in the slot. When the event has no item, a blank assistant
        // message with no content is placed.
        _baseResponse!.Output[index] = outputItem;
    }

    private void ProcessOutputItemDone(StreamingEvent eventData)
    {
        if (!eventData.OutputIndex.HasValue)
        {
            return;
        }
        // Unlike the other item handlers, this does not grow Output, so the index must already
        // exist, normally from output_item.added.
        var index = eventData.OutputIndex.Value;

        // Update with the final version if available
        if (eventData.Response?.Output is {Count: > 0})
        {
            var finalItem = eventData.Response.Output[0];
            _baseResponse!.Output[index] = finalItem;
        }
    }

    private void ProcessTextDelta(StreamingEvent eventData)
    {
        if (!eventData.OutputIndex.HasValue || !eventData.ContentIndex.HasValue)
        {
            return;
        }
        var outputIndex = eventData.OutputIndex.Value;
        var contentIndex = eventData.ContentIndex.Value;
        // Example: deltas "Hel" then "lo" for output 0, content 1 share key "0_1". When slot 0
        // holds a message with no content yet, content index 0 becomes an empty padding part and
        // index 1 ends up reading "Hello".
        var key = $"{outputIndex}_{contentIndex}";

        // Accumulate text
        if (!_contentBuilders.ContainsKey(key))
        {
            _contentBuilders[key] = new StringBuilder();
        }
        _contentBuilders[key].Append(eventData.Delta);

        // Ensure the structure exists
        EnsureContentStructure(outputIndex, contentIndex);

        // Update the text content
        if (outputIndex < _baseResponse!.Output.Count)
        {
            if (_baseResponse.Output[outputIndex] is OutputMessageItem messageItem)
            {
                EnsureOutputContentList(messageItem, contentIndex);
                // Assigning the whole accumulated string, rather than appending the delta, keeps
                // the text complete even if the item in the slot was replaced since the last
                // delta. Items that are not messages get no text, though their builder still
                // grows.
                messageItem.Content[contentIndex].Text = _contentBuilders[key].ToString();
            }
        }
    }

    /// <summary>
    /// Text done and content part done events need no work here; the deltas have already written
    /// the text.
    /// </summary>
    private void ProcessTextDone(StreamingEvent eventData)
    {
    }

    private void ProcessContentPartAdded(StreamingEvent eventData)
    {
        if (!eventData.OutputIndex.HasValue || !eventData.ContentIndex.HasValue)
        {
            return;
        }
        var outputIndex = eventData.OutputIndex.Value;
        var contentIndex = eventData.ContentIndex.Value;

        // Ensure the structure exists
        EnsureContentStructure(outputIndex, contentIndex);
    }

    private void ProcessContentPartDone(StreamingEvent eventData)
    {
    }

    /// <summary>
    /// In-progress and completed tool events both replace the slot with the event's item, so the
    /// latest tool state wins.
    /// </summary>
    private void ProcessToolInProgress(StreamingEvent eventData)
    {
        if (!eventData.OutputIndex.HasValue)
        {
            return;
        }
        var index = eventData.OutputIndex.Value;
        EnsureOutputIndex(index);

        // Keep the in-progress tool state
        if (eventData.Response?.Output is {Count: > 0})
        {
            var toolItem = eventData.Response.Output[0];
            _baseResponse!.Output[index] = toolItem;
        }
    }

    private void ProcessToolCompleted(StreamingEvent eventData)
    {
        if (!eventData.OutputIndex.HasValue)
        {
            return;
        }
        var index = eventData.OutputIndex.Value;
        EnsureOutputIndex(index);

        // Update with completed tool result
        if (eventData.Response?.Output is {Count: > 0})
        {
            var toolItem = eventData.Response.Output[0];
            _baseResponse!.Output[index] = toolItem;
        }
    }

    /// <summary>
    /// Status is forced to Completed whatever the event reports. Id, PreviousResponseId, ThreadId
    /// and Error are overwritten, Error even with null.
    /// </summary>
    private void ProcessResponseCompleted(StreamingEvent eventData)
    {
        // Final state - merge everything and mark as completed
        _baseResponse!.Status = ResponseStatus.Completed;
        if (eventData.Response != null)
        {
            _baseResponse.Id = eventData.Response.Id;
            _baseResponse.PreviousResponseId = eventData.Response.PreviousResponseId;
            _baseResponse.ThreadId = eventData.Response.ThreadId;
            _baseResponse.Error = eventData.Response.Error;

            // Final merge of all output items
            if (eventData.Response.Output != null)
            {
                for (var i = 0; i < eventData.Response.Output.Count; i++)
                {
                    EnsureOutputIndex(i);
                    // Empty slots take the final item as is. Slots filled during streaming keep
                    // their streamed content and only gain IDs and tool status through
                    // MergeOutputItem.
                    if (_baseResponse.Output[i] == null)
                    {
                        _baseResponse.Output[i] = eventData.Response.Output[i];
                    }
                    else
                    {
                        // Merge with any existing streaming data
                        MergeOutputItem(_baseResponse.Output[i]!, eventData.Response.Output[i]!);
                    }
                }
            }
        }
    }

    /// <summary>
    /// An error on the event itself takes precedence over one inside its Response. With neither,
    /// Status still becomes Failed and Error is left as it was.
    /// </summary>
    private void ProcessResponseFailed(StreamingEvent eventData)
    {
        // Mark response as failed and include error details
        _baseResponse!.Status = ResponseStatus.Failed;
        if (eventData.Error != null)
        {
            _baseResponse.Error = new ResponseError
            {
                Code = eventData.Error.Code,
                Message = eventData.Error.Message,
                Details = eventData.Error.Details
            };
        }
        else if ( eventData.Response?.Error != null)
        {
            _baseResponse.Error = eventData.Response.Error;
        }
    }

    /// <summary>
    /// Pads with null slots: with two items and index 4, three nulls are added so Output[4] exists.
    /// </summary>
    private void EnsureOutputIndex(int index)
    {
        while (_baseResponse!.Output.Count <= index)
        {
            _baseResponse.Output.Add(null);
        }
    }

    /// <summary>
    /// Content is padded only when the slot already holds a message item. A null or tool slot is
    /// left as it is, so a delta arriving before its item has been added has nowhere to store text.
    /// </summary>
    private void EnsureContentStructure(int outputIndex, int contentIndex)
    {
        EnsureOutputIndex(outputIndex);

        if (outputIndex < _baseResponse!.Output.Count)
        {
            if (_baseResponse.Output[outputIndex] is OutputMessageItem messageItem)
            {
                EnsureOutputContentList(messageItem, contentIndex);
            }
        }
    }

    /// <summary>
    ///     Ensures there's structure for a new content part at the given index.
    /// </summary>
    private void EnsureOutputContentList(OutputMessageItem messageItem, int contentIndex)
    {
        // Pads with empty text parts so contentIndex is valid; with Count 0 and index 2, three
        // parts are added.
        while (messageItem.Content.Count <= contentIndex)
        {
            messageItem.Content.Add(new OutputTextContent
            {
                Text = string.Empty
            });
        }
    }

    /// <summary>
    /// Existing Id and CallId are kept when set and filled from the final item only when null,
    /// while a tool's Status always takes the incoming value; message content is not merged.
    /// </summary>
    private void MergeOutputItem(BaseOutputItem existing, BaseOutputItem incoming)
    {
        // Preserve the ID from streaming events if available
        existing.Id ??= incoming.Id;

        if (existing is BaseToolOutput existingTool && incoming is BaseToolOutput incomingTool)
        {
            existingTool.CallId ??= incomingTool.CallId;
            existingTool.Status = incomingTool.Status;
        }
    }
}
