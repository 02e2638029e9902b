// Stand-in for the Windows firewall COM type library (NetFwTypeLib): declarations only, as WFCService and RuleHelper use them.
// The firewall is a Windows host these machines lack; the COM objects are created by ProgID at run time.
using System.Collections;

namespace NetFwTypeLib;

public enum NET_FW_ACTION_
{
    NET_FW_ACTION_BLOCK = 0,
    NET_FW_ACTION_ALLOW = 1
}

public enum NET_FW_RULE_DIRECTION_
{
    NET_FW_RULE_DIR_IN = 1,
    NET_FW_RULE_DIR_OUT = 2
}

[Flags]
public enum NET_FW_PROFILE_TYPE2_
{
    NET_FW_PROFILE2_DOMAIN = 1,
    NET_FW_PROFILE2_PRIVATE = 2,
    NET_FW_PROFILE2_PUBLIC = 4
}

/// <summary>A value per firewall profile (the type library's indexed properties).</summary>
public interface INetFwProfileValues<T>
{
    T this[NET_FW_PROFILE_TYPE2_ profileType] { get; set; }
}

/// <summary>The firewall policy (ProgID HNetCfg.FwPolicy2).</summary>
public interface INetFwPolicy2
{
    int CurrentProfileTypes { get; }

    /// <summary>Whether the firewall is on for a profile.</summary>
    INetFwProfileValues<bool> FirewallEnabled { get; }

    INetFwProfileValues<NET_FW_ACTION_> DefaultInboundAction { get; }

    INetFwProfileValues<NET_FW_ACTION_> DefaultOutboundAction { get; }

    INetFwRules Rules { get; }
}

/// <summary>The firewall's rules.</summary>
public interface INetFwRules : IEnumerable
{
    void Add(INetFwRule rule);

    void Remove(string name);

    INetFwRule Item(string name);
}

/// <summary>A firewall rule (ProgID HNetCfg.FWRule).</summary>
public interface INetFwRule
{
    string Name { get; set; }

    string Description { get; set; }

    string ApplicationName { get; set; }

    string serviceName { get; set; }

    int Protocol { get; set; }

    string LocalPorts { get; set; }

    string RemotePorts { get; set; }

    string LocalAddresses { get; set; }

    string RemoteAddresses { get; set; }

    string IcmpTypesAndCodes { get; set; }

    NET_FW_RULE_DIRECTION_ Direction { get; set; }

    string InterfaceTypes { get; set; }

    bool Enabled { get; set; }

    string Grouping { get; set; }

    int Profiles { get; set; }

    NET_FW_ACTION_ Action { get; set; }
}

public interface INetFwRule2 : INetFwRule
{
    int EdgeTraversalOptions { get; set; }
}

public interface INetFwRule3 : INetFwRule2
{
    string LocalAppPackageId { get; set; }

    string LocalUserOwner { get; set; }

    string LocalUserAuthorizedList { get; set; }

    string RemoteMachineAuthorizedList { get; set; }

    int SecureFlags { get; set; }
}
