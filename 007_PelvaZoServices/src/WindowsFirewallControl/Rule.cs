using System;

namespace WindowsFirewallControl;

/// <summary>
/// The network location the firewall reports: the values of the firewall's profile types.
/// </summary>
public enum FirewallLocation
{
    Unknown = 0,
    Domain = 1,
    Private = 2,
    Public = 4
}

/// <summary>
/// One firewall rule, or one logged connection read from the security event log.
/// </summary>
public class Rule
{
    public string Name { get; set; }
    public string Description { get; set; }
    public string Group { get; set; }
    public string Program { get; set; }
    public string ServiceName { get; set; }
    public string ApplicationPackage { get; set; }
    public RuleAction Action { get; set; }
    public RuleDirection Direction { get; set; }
    public RuleEnabled Enabled { get; set; }
    public int Protocol { get; set; }
    public string LocalAddresses { get; set; }
    public string LocalPorts { get; set; }
    public string RemoteAddresses { get; set; }
    public string RemotePorts { get; set; }
    public string IcmpTypesAndCodes { get; set; }
    public string InterfaceTypes { get; set; }
    /// <summary>The firewall profiles the rule applies to, as a mask of <see cref="FirewallLocation"/> values.</summary>
    public int Location { get; set; }
    public int EdgeTraversal { get; set; }
    public string AuthorizedUsers { get; set; }
    public string AuthorizedComputers { get; set; }
    public string LocalUserOwner { get; set; }
    public int SecureFlags { get; set; }
    public DateTime TimeGenerated { get; set; }
    public int ProcessId { get; set; }
    public string Source { get; set; }
    public bool IsInvalid { get; set; }
    public bool IsReadOnly { get; set; }
    public bool IsDuplicate { get; set; }
    public bool HasExtendedProperties { get; set; }
    public string UID { get; private set; }

    /// <summary>
    /// Builds the rule's identity from the fields that define what it matches and does, stores it
    /// in <see cref="UID"/> and returns it.
    /// </summary>
    public string CreateUID()
    {
        UID = string.Join("|", Name, Direction, Action, Program, ServiceName, Protocol, LocalAddresses, LocalPorts,
            RemoteAddresses, RemotePorts, Location, InterfaceTypes, Group);
        return UID;
    }

    public Rule DeepCopy() => (Rule)MemberwiseClone();
}

/// <summary>
/// A rule as the screens edit and list it: the fields of the wrapped <see cref="Rule"/>.
/// </summary>
public class RuleData
{
    public RuleData(Rule rule)
    {
        Rule = rule;
    }

    public Rule Rule { get; }

    public string Name { get => Rule.Name; set => Rule.Name = value; }
    public string Description { get => Rule.Description; set => Rule.Description = value; }
    public string Group { get => Rule.Group; set => Rule.Group = value; }
    public string Program { get => Rule.Program; set => Rule.Program = value; }
    public string ServiceName { get => Rule.ServiceName; set => Rule.ServiceName = value; }
    public RuleAction Action { get => Rule.Action; set => Rule.Action = value; }
    public RuleDirection Direction { get => Rule.Direction; set => Rule.Direction = value; }
    public int Protocol { get => Rule.Protocol; set => Rule.Protocol = value; }
    public string LocalAddresses { get => Rule.LocalAddresses; set => Rule.LocalAddresses = value; }
    public string LocalPorts { get => Rule.LocalPorts; set => Rule.LocalPorts = value; }
    public string RemoteAddresses { get => Rule.RemoteAddresses; set => Rule.RemoteAddresses = value; }
    public string RemotePorts { get => Rule.RemotePorts; set => Rule.RemotePorts = value; }
    public string InterfaceTypes { get => Rule.InterfaceTypes; set => Rule.InterfaceTypes = value; }
    public int Location { get => Rule.Location; set => Rule.Location = value; }
    public DateTime TimeGenerated { get => Rule.TimeGenerated; set => Rule.TimeGenerated = value; }
    public string Source { get => Rule.Source; set => Rule.Source = value; }

    public RuleData DeepCopy() => new(Rule.DeepCopy());
}
