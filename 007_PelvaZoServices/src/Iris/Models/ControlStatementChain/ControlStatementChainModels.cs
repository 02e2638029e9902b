/*
 * Models a control-statement chain as read from JSON: a root ControlStatement plus Assets, which
 * hold further statements, messages, measurements and client flags in string-keyed dictionaries.
 * The positioned content classes (Header, Body, Image, CallToAction, BulletPoint) override Equals
 * and GetHashCode so they compare by value. Message equality runs down a chain: Message.Equals
 * calls Metadata.Equals, which matches templates by key and calls Template.Equals. Template.Equals
 * then compares each content array element by element through AreArraysEqual and those overrides.
 * Array order therefore matters, while dictionary order does not.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.Models.ControlStatementChain;

public class Action
{
    public string ActionableType { get; set; }
    public int ActionableId { get; set; }
}

public class Assets
{
    public Dictionary<string, ControlStatement> ControlStatements { get; set; }
    public Dictionary<string, Message> Messages { get; set; }
    public Dictionary<string, Measurement> Measurements { get; set; }
    public Dictionary<string, ClientFlag> ClientFlags { get; set; }
}

public class Body
{
    public string Pos { get; set; }
    /// <summary>
    /// Parsed on every access, so int.Parse throws when Pos is null or not an integer, and Equals
    /// and GetHashCode, which both read Position, throw too.
    /// </summary>
    public int Position => int.Parse(Pos);
    public string Style { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// Value equality that requires the exact same runtime type, so an instance of a derived type
    /// never equals a Body.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is null || GetType() != obj.GetType())
        {
            return false;
        }

        var other = obj as Body;
        return Pos == other.Pos && Position == other.Position && Style == other.Style
            && Name == other.Name && GetHashCode() == other.GetHashCode();
    }

    /// <summary>
    /// Combines the same fields that Equals compares, which keeps the hash consistent with equality
    /// in sets and dictionaries.
    /// </summary>
    public override int GetHashCode()
        => HashCode.Combine(Pos, Position, Style, Name);
}

public class BulletPoint
{
    public string Pos { get; set; }
    /// <summary>
    /// Unlike the other content classes, a null or non-numeric Pos yields 0 instead of throwing;
    /// for example, Pos "x" gives Position 0.
    /// </summary>
    public int Position => int.TryParse(Pos, out var pos) ? pos : 0;
    public string Name { get; set; }

    /// <summary>
    /// The JSON key "icon" fills Type, while the other properties follow the serializer's naming.
    /// </summary>
    [JsonPropertyName("icon")]
    public BulletPointType Type { get; set; }

    public override bool Equals(object obj)
    {
        if (obj is null || GetType() != obj.GetType())
        {
            return false;
        }

        var other = obj as BulletPoint;
        return Pos == other.Pos && Position == other.Position
            && Name == other.Name && Type == other.Type && GetHashCode() == other.GetHashCode();
    }

    public override int GetHashCode()
        => HashCode.Combine(Pos, Position, Name, Type);
}

public class CallToAction
{
    public string Pos { get; set; }
    /// <summary>
    /// Same rule as Body: this throws when Pos is not an integer.
    /// </summary>
    public int Position => int.Parse(Pos);
    public string Style { get; set; }
    public string Name { get; set; }
    public string Action { get; set; }
    public string Url { get; set; }

    public override bool Equals(object obj)
    {
        if (obj is null || GetType() != obj.GetType())
        {
            return false;
        }

        var other = obj as CallToAction;
        return Pos == other.Pos && Position == other.Position && Style == other.Style
            && Name == other.Name && this.Action == other.Action && Url == other.Url && GetHashCode() == other.GetHashCode();
    }

    public override int GetHashCode()
        => HashCode.Combine(Pos, Position, Style, Name, this.Action, Url);
}

public class ClientFlag
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool SetFlag { get; set; }
    public string Value { get; set; }
    public DateOnly ExpirationDate { get; set; }

    /// <summary>
    /// Expired only once today's local date is past ExpirationDate, so the flag is still valid on
    /// the expiration day itself. DateOnly.MinValue, the default when no date is set, means the
    /// flag never expires.
    /// </summary>
    public bool IsExpired => ExpirationDate > DateOnly.MinValue && DateOnly.FromDateTime(DateTime.Now) > ExpirationDate;
}

public class Conditional
{
    public string RefId { get; set; }
    public string ConditionalParameter { get; set; }
    public string MatchingOperator { get; set; }
    public string MatchingValue { get; set; }
}

public class ControlStatement
{
    public int Id { get; set; }
    public string RefUrl { get; set; }
    public string Evaluator { get; set; }
    public string EvaluationMode { get; set; }
    public string[] MutualExclusions { get; set; }
    public string[] Tags { get; set; }
    public Conditional[] Conditionals { get; set; }
    public DateOnly StartDate { get; set; }
    public DateOnly EndDate { get; set; }

    // Analytics data
    public int? CampaignId { get; set; }
    public int? AudienceId { get; set; }

    /// <summary>
    /// These two properties use short fixed JSON keys instead of names derived from the property
    /// names.
    /// </summary>
    [JsonPropertyName("con_par_reporting")]
    public string ConditionalParameterReporting { get; set; }

    [JsonPropertyName("ctrl_stmt_eval_reporting")]
    public string ControlStatementEvaluationReporting { get; set; }

    // Enforce Component
    public Action[] Actions { get; set; }
}

public class ControlStatementChain
{
    public Assets Assets { get; set; }
    /// <summary>
    /// The root statement comes from the JSON key "control_statement", and other statements sit in
    /// Assets.ControlStatements.
    /// </summary>
    [JsonPropertyName("control_statement")]
    public ControlStatement RootControlStatement { get; set; }
}

public class Header
{
    public string Pos { get; set; }
    public int Position => int.Parse(Pos);
    public string Style { get; set; }
    public string Name { get; set; }
    public string GradientColor { get; set; }

    public override bool Equals(object obj)
    {
        if (obj is null || GetType() != obj.GetType())
        {
            return false;
        }

        var other = obj as Header;
        return Pos == other.Pos && Position == other.Position && Style == other.Style
            && Name == other.Name && GradientColor == other.GradientColor && GetHashCode() == other.GetHashCode();
    }

    public override int GetHashCode()
        => HashCode.Combine(Pos, Position, Style, Name, GradientColor);
}

public class Image
{
    public string Pos { get; set; }
    public string Alt { get; set; }
    public int Position => int.Parse(Pos);
    public string Style { get; set; }
    public string LightUrl { get; set; }
    public string DarkUrl { get; set; }

    public override bool Equals(object obj)
    {
        if (obj is null || GetType() != obj.GetType())
        {
            return false;
        }

        var other = obj as Image;
        return Pos == other.Pos && Position == other.Position && Style == other.Style
            && LightUrl == other.LightUrl && DarkUrl == other.DarkUrl && GetHashCode() == other.GetHashCode();
    }

    public override int GetHashCode()
        => HashCode.Combine(Pos, Position, Style, LightUrl, DarkUrl);
}

public class Measurement
{
    public int Id { get; set; }
    public string[] Tags { get; set; }
    public string[] MeasurementParameters { get; set; }
}

public class Message
{
    public int Id { get; set; }
    public string Configuration { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public int TargetId { get; set; }
    public string ControlGroupPercentage { get; set; }
    public string ContentType { get; set; }
    public Metadata Metadata { get; set; }
    public DateOnly? StartDate { get; set; }
    public DateOnly? EndDate { get; set; }
    public string Type { get; set; }

    // Analytics object fields
    public string Campaign { get; set; }
    public string Audience { get; set; }
    public string Variant { get; set; }
    public string Category { get; set; }

    /// <summary>
    /// This is an overload, not an override of object.Equals, so it runs only when called with a
    /// Message-typed argument. Callers must pass a non-null message whose Metadata, like this
    /// one's, is set, because the comparison dereferences both.
    /// </summary>
    public bool Equals(Message other) // compare test messages to cached
        => Id == other.Id
        && Configuration == other.Configuration
        && Title == other.Title
        && Description == other.Description
        && TargetId == other.TargetId
        && ControlGroupPercentage == other.ControlGroupPercentage
        && ContentType == other.ContentType
        && Metadata.Equals(other.Metadata)
        && StartDate == other.StartDate
        && EndDate == other.EndDate
        && Type == other.Type
        && Campaign == other.Campaign
        && Audience == other.Audience
        && Variant == other.Variant
        && Category == other.Category;
}

public class Metadata
{
    [JsonPropertyName("template")]
    public Dictionary<string, Template> Templates { get; set; }
    public bool Control { get; set; }
    public long Frequency { get; set; }
    public int DisplayTime { get; set; }
    public int DisplayCount { get; set; }
    public string ExperimentId { get; set; }
    public string Size { get; set; }

    /// <summary>
    /// Two metadata objects match when they hold the same template keys with equal templates and
    /// equal scalar settings. Both Templates dictionaries must be non-null.
    /// </summary>
    public bool Equals(Metadata other)
    {
        // With equal counts, finding every key of this side in other proves the key sets are
        // identical; for example, {a, b} against {a, c} fails at key b.
        if (Templates.Count != other.Templates.Count)
        {
            return false;
        }

        foreach (var templateKV in Templates)
        {
            bool foundTemp = Templates.TryGetValue(templateKV.Key, out var cachedTemplate);
            bool foundOtherTemp = other.Templates.TryGetValue(templateKV.Key, out var receivedTemplate);

            // Template.Equals compares arrays element by element, so content in a different order
            // counts as a change.
            if (!foundTemp || !foundOtherTemp || !cachedTemplate.Equals(receivedTemplate))
            {
                return false;
            }
        }

        return Control == other.Control && Frequency == other.Frequency && DisplayTime == other.DisplayTime
             && DisplayCount == other.DisplayCount && ExperimentId == other.ExperimentId
             && Size == other.Size;
    }
}

public class Template
{
    public Header[] Headers { get; set; }
    public Body[] Bodies { get; set; }
    public Image[] Images { get; set; }
    [JsonPropertyName("ctas")]
    public CallToAction[] CallsToAction { get; set; }
    [JsonPropertyName("bulletpoints")]
    public BulletPoint[] BulletPoints { get; set; }

    /// <summary>
    /// All five arrays must match, and a null array equals only another null array.
    /// </summary>
    public bool Equals(Template other)
        => AreArraysEqual(Headers, other.Headers)
        && AreArraysEqual(Bodies, other.Bodies)
        && AreArraysEqual(Images, other.Images)
        && AreArraysEqual(CallsToAction, other.CallsToAction)
        && AreArraysEqual(BulletPoints, other.BulletPoints);

    /// <summary>
    /// Generic positional comparison that uses each element type's default equality, which for the
    /// content classes is their Equals override.
    /// </summary>
    internal static bool AreArraysEqual<T>(T[] arr1, T[] arr2)
    {
        if (arr1 is null && arr2 is null)
        {
            return true;
        }

        // One null array, or different lengths, means unequal before any element is checked; for
        // example, lengths 2 and 3 return false at once.
        if (arr1 is null || arr2 is null || arr1.Length != arr2.Length)
        {
            return false;
        }

        // Compares by index, so [a, b] against [b, a] is unequal even though both hold the same
        // elements.
        for (int i = 0; i < arr1.Length; i++)
        {
            if (!EqualityComparer<T>.Default.Equals(arr1[i], arr2[i]))
            {
                return false;
            }
        }

        return true;
    }
}
