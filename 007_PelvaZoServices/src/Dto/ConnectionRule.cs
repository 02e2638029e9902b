/*
 * Maps VPN connection rules between their JSON string form and interop enum values. Action, Target
 * and Type are the serialized strings, while RuleAction and RuleType are ignored by JSON and
 * translate to and from those strings, so setting an enum rewrites the matching string.
 * ConnectionRules groups rules into one collection.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto;

public class ConnectionRule
{
    public string Action { get; set; }
    public string Target { get; set; }
    public string Type { get; set; }

    [JsonIgnore]
    public _VPNConnectionRuleAction RuleAction
    {
        // Any Action other than requireVPN, including null, reads as bypass.
        get => Action switch
        {
            "requireVPN" => _VPNConnectionRuleAction.VPNConnectionRuleActionRequireVpn,
            _ => _VPNConnectionRuleAction.VPNConnectionRuleActionBypassVpn // assume bypassVPN
        };
        set
        {
            // An enum value not listed here leaves Action unchanged.
            switch (value)
            {
                case _VPNConnectionRuleAction.VPNConnectionRuleActionRequireVpn:
                    Action = "requireVPN";
                    break;
                case _VPNConnectionRuleAction.VPNConnectionRuleActionBypassVpn:
                    Action = "bypassVPN";
                    break;
            }
        }
    }
    [JsonIgnore]
    public _VPNConnectionRuleType RuleType
    {
        // An unknown or null Type reads as an IP address rule, and so does the written
        // ipv4Address.
        get => Type switch
        {
            "filePath" => _VPNConnectionRuleType.VPNConnectionRuleTypeFilePath,
            "portNumber" => _VPNConnectionRuleType.VPNConnectionRuleTypePortNumber,
            _ => _VPNConnectionRuleType.VPNConnectionRuleIpAddress
        };
        set
        {
            switch (value)
            {
                case _VPNConnectionRuleType.VPNConnectionRuleTypeFilePath:
                    Type = "filePath";
                    break;
                case _VPNConnectionRuleType.VPNConnectionRuleTypePortNumber:
                    Type = "portNumber";
                    break;
                case _VPNConnectionRuleType.VPNConnectionRuleIpAddress:
                    Type = "ipv4Address";
                    break;
            }
        }
    }
}

public class ConnectionRules
{
    public ICollection<ConnectionRule> Rules { get; set; }
}
