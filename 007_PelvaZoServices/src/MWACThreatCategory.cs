namespace PelvaZo.Services;

/// <summary>
/// Values are implicit and start at 0 with Unspecified, so inserting a member shifts every later
/// value; append new ones at the end if the numbers are stored or sent.
/// </summary>
public enum MWACThreatCategory
{
    /// <summary>
    ///     When unknown or unset
    /// </summary>
    Unspecified,

    /// <summary>
    ///     Aggressive advertising
    /// </summary>
    Adware,

    /// <summary>
    ///     Credentials or personal information theft
    /// </summary>
    Compromised,

    /// <summary>
    ///     Attempts to exploit a vunerability
    /// </summary>
    Exploit,

    /// <summary>
    ///     Fraudulent website
    /// </summary>
    Fraud,

    /// <summary>
    ///     Attempts to change settings without permission
    /// </summary>
    Hijack,

    /// <summary>
    ///     Website serving malware
    /// </summary>
    Malvertising,

    /// <summary>
    ///     A generic name for a malware found on a website
    /// </summary>
    Malware,

    /// <summary>
    ///     Potentially unwanted program
    /// </summary>
    PUP,

    /// <summary>
    ///     Phishes for account credentials
    /// </summary>
    Pharma,

    /// <summary>
    ///     A website which mimics a trusted source to steal information
    /// </summary>
    Phishing,

    /// <summary>
    ///     Malware which usually encrypts or locks a device
    /// </summary>
    Ransomware,

    /// <summary>
    ///     Legal software which could be used to do harmful things
    /// </summary>
    RiskWare,

    /// <summary>
    ///     Website monetizing UGC
    /// </summary>
    Spam,

    /// <summary>
    ///     Malware which steals data, files, passwords, etc.
    /// </summary>
    Spyware,

    /// <summary>
    ///     Malware which steals, deletes, Corrupts data, etc. without the owner's permission
    /// </summary>
    Trojan,

    /// <summary>
    ///     Malware which usually spreads via network vunerabilities
    /// </summary>
    Worm,

    /// <summary>
    /// Has no summary; it sits between Worm and RemotePortScan and takes the next implicit value.
    /// </summary>
    BFP,

    /// <summary>
    ///     Blocked by palert
    /// </summary>
    RemotePortScan,
    EThreatAdware = Adware,
    EThreatCompromised = Compromised,
    EThreatExploit = Exploit,
    EThreatFraud = Fraud,
    EThreatHijack = Hijack,
    EThreatMalvertising = Malvertising,
    EThreatMalware = Malware,
    EThreatPup = PUP,
    EThreatPharma = Pharma,
    EThreatPhishing = Phishing,
    EThreatRansomware = Ransomware,
    EThreatRiskware = RiskWare,
    EThreatSpam = Spam,
    EThreatSpyware = Spyware,
    EThreatTrojan = Trojan,
    EThreatWorm = Worm,
    BruteForceProtection = BFP,
    MWAC_THREAT_CATEGORY_ADWARE = Adware,
    MWAC_THREAT_CATEGORY_COMPROMISED = Compromised,
    MWAC_THREAT_CATEGORY_EXPLOIT = Exploit,
    MWAC_THREAT_CATEGORY_FRAUD = Fraud,
    MWAC_THREAT_CATEGORY_HIJACK = Hijack,
    MWAC_THREAT_CATEGORY_MALVERTISING = Malvertising,
    MWAC_THREAT_CATEGORY_MALWARE = Malware,
    MWAC_THREAT_CATEGORY_PUP = PUP,
    MWAC_THREAT_CATEGORY_PHARMA = Pharma,
    MWAC_THREAT_CATEGORY_PHISHING = Phishing,
    MWAC_THREAT_CATEGORY_RANSOMWARE = Ransomware,
    MWAC_THREAT_CATEGORY_RISKWARE = RiskWare,
    MWAC_THREAT_CATEGORY_SPAM = Spam,
    MWAC_THREAT_CATEGORY_SPYWARE = Spyware,
    MWAC_THREAT_CATEGORY_TROJAN = Trojan,
    MWAC_THREAT_CATEGORY_WORM = Worm,
    // Brute force (RDP, SSH) blocks: the attacker is locked out.
    MWAC_THREAT_CATEGORY_ABUSE_RDP = BFP,
    Brute_Force_SSH = BFP,
    Lockdown = BFP
}
