/*
 * Builds a plain-text report for one history entry: a header, then log, software and system
 * sections, then sections chosen by the log type, ending with "(end)". Every threat trace is first
 * written into a per-object-type text buffer and counter, both keyed by the s_ strings. The
 * type-specific sections then print selected buffers by key, and the unknown bucket is printed
 * after them whenever it holds entries. Labels come from TranslationService, and the Convert
 * helpers turn stored codes such as scan results or license states into display text.
 */
using PelvaZo.Services;
using System.Text;

namespace PelvaZo;

/// <summary>
/// Provides report generation helpers.
/// </summary>
public static class ReportUtils
{
	/// <summary>
	/// Generates a textual report for the supplied history report entry.
	/// </summary>
	public static string GenerateReport(HistoryReport<ReportDetails> reportEntry)
	{
		var output = new StringBuilder();
		// The header is the program name, a fixed site line and a blank line.
		output.AppendLine(Core.CommonStrings.ProgramName);
		output.AppendLine("www.draberia.com");
		output.AppendLine("");

		GenerateLogDetails(reportEntry, output);
		GenerateSoftwareInformation(reportEntry.ReportContent, output);
		GenerateSystemInformation(reportEntry.ReportContent, output);

		// The keys must match the ObjectType strings on traces; a trace whose type is not a key is
		// written to the unknown buffer instead.
		var detectedItems = new Dictionary<string, StringBuilder>
		{
			{ s_process, new StringBuilder() },
			{ s_module, new StringBuilder() },
			{ s_regKey, new StringBuilder() },
			{ s_regValue, new StringBuilder() },
			{ s_regData, new StringBuilder() },
			{ s_ads, new StringBuilder() },
			{ s_folder, new StringBuilder() },
			{ s_file, new StringBuilder() },
			{ s_physicalSector, new StringBuilder() },
			{ s_wmi, new StringBuilder() },
			{ s_website, new StringBuilder() },
			{ s_exploit, new StringBuilder() },
			{ s_unknown, new StringBuilder() },
		};

		// Must hold the same keys as detectedItems, because GenerateThreatItem treats a type as
		// known only when both dictionaries contain it.
		var itemsCount = new Dictionary<string, int>
		{
			{ s_process, 0 },
			{ s_module, 0 },
			{ s_regKey, 0 },
			{ s_regValue, 0 },
			{ s_regData, 0 },
			{ s_ads, 0 },
			{ s_folder, 0 },
			{ s_file, 0 },
			{ s_physicalSector, 0 },
			{ s_wmi, 0 },
			{ s_website, 0 },
			{ s_exploit, 0 },
			{ s_unknown, 0 },
		};

		// Must run before the switch, since every section below prints from the buffers and counts
		// filled here.
		CollectDetectedItemsInfo(reportEntry, detectedItems, itemsCount);

		// Each log type prints only some buckets; entries collected into other known buckets are
		// counted but not printed for that type.
		switch (reportEntry.Type)
		{
			case Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_SCANNER:
				GenerateScanSummary(reportEntry.ReportContent, output);
				GenerateScanOptions(reportEntry.ReportContent.SourceDetails.ScanOptions, output);
				GenerateScanDetails(itemsCount, detectedItems, output);
				output.AppendLine("");
				break;
			case Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_WEBSITE_BLOCK:
				var blockedWebsiteDetailsSectionName = TranslationService.GetValue("BlockedWebsiteDetails");
				// Only the first threat's main trace decides the heading, and its WebsiteData is
				// dereferenced without a null check, so a website-block log is expected to carry
				// website data there.
				if (reportEntry.ReportContent.Threats.Length > 0
					&& reportEntry.ReportContent.Threats[0].MainTrace.WebsiteData!.BlockType == MWACThreatCategory.Brute_Force_SSH)
				{
					blockedWebsiteDetailsSectionName = TranslationService.GetValue("Blockedbruteforceactivity");
				}

				output.AppendLine(GenerateStartOfSection(blockedWebsiteDetailsSectionName));
				AppendDetectedItemsInfo(s_website, itemsCount, detectedItems, output);
				break;
			case Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_THREAT:
				output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("BlockedMalwareDetails")));
				AppendDetectedItemsInfo(s_file, itemsCount, detectedItems, output);
				break;
			case Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_RANSOMWARE_REMEDIATION:
				output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("RansomwareDetails")));
				AppendDetectedItemsInfo(s_regKey, itemsCount, detectedItems, output);
				AppendDetectedItemsInfo(s_regValue, itemsCount, detectedItems, output);
				AppendDetectedItemsInfo(s_regData, itemsCount, detectedItems, output);
				AppendDetectedItemsInfo(s_file, itemsCount, detectedItems, output);
				break;
			case Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_EXPLOIT_REMEDIATION:
				output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("ExploitDetails")));
				AppendDetectedItemsInfo(s_file, itemsCount, detectedItems, output);
				AppendDetectedItemsInfo(s_exploit, itemsCount, detectedItems, output);
				break;
			case Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_ITEMRESTORED:
				output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("Unquarantined")));
				AppendDetectedItemsInfo(s_file, itemsCount, detectedItems, output);
				break;
			default:
				// An unrecognised log type gets a single row; its items can still appear through
				// the unknown bucket below.
				output.AppendLine(GenerateRow(TranslationService.GetValue("Unknowntype"), TranslationService.GetValue("Unknow")));
				break;
		}

		// Runs for every log type, so traces with a null or unrecognised object type are always
		// shown.
		if (itemsCount[s_unknown] > 0)
		{
			output.AppendLine("");
			output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("Unknowntype")));
			AppendDetectedItemsInfo(s_unknown, itemsCount, detectedItems, output);
		}

		output.Append("(end)");

		return output.ToString();
	}

	/// <summary>
	/// Any value other than "scheduledScan", including null, is shown as manual.
	/// </summary>
	public static string ConvertClientType(string clientType)
	{
		return clientType == "scheduledScan" ? TranslationService.GetValue("Scheduler") : TranslationService.GetValue("Manual");
	}

	/// <summary>
	/// Anything not "completed" or "cancelled", including null, is shown as failed.
	/// </summary>
	public static string ConvertScanResult(string result)
	{
		return result switch
		{
			"completed" => TranslationService.GetValue("Completed"),
			"cancelled" => TranslationService.GetValue("Cancelled"),
			_ => TranslationService.GetValue("Failed"),
		};
	}

	/// <summary>
	/// Anything other than "warn" or "detect" is shown as ignore.
	/// </summary>
	public static string PumPupScanOptionConverter(string data)
	{
		return data switch
		{
			"warn" => TranslationService.GetValue("Warn"),
			"detect" => TranslationService.GetValue("Detect"),
			_ => TranslationService.GetValue("Ignore"),
		};
	}

	public static string BoolToEnabledDisabled(bool value)
	{
		return TranslationService.GetValue(value ? "Enabled" : "Disabled");
	}

	/// <summary>
	/// Matches the same literals as the s_ keys; an unmatched value is returned unchanged rather
	/// than translated.
	/// </summary>
	public static string ConvertDetectionItemType(string detection)
	{
		return detection switch
		{
			"process" => TranslationService.GetValue("Process"),
			"module" => TranslationService.GetValue("Module"),
			"regKey" => TranslationService.GetValue("RegistryKey"),
			"regValue" => TranslationService.GetValue("RegistryValue"),
			"regData" => TranslationService.GetValue("RegistryData"),
			"ADS" => TranslationService.GetValue("DataStream"),
			"folder" => TranslationService.GetValue("Folder"),
			"file" => TranslationService.GetValue("File"),
			"physicalSector" => TranslationService.GetValue("PhysicalSector"),
			"website" => TranslationService.GetValue("MaliciousWebsite"),
			"exploit" => TranslationService.GetValue("Exploit"),
			"WMI" => TranslationService.GetValue("WMI"),
			"unknown" => TranslationService.GetValue("Unknowntype"),
			_ => detection,
		};
	}

	/// <summary>
	/// Unmatched action codes are returned raw.
	/// </summary>
	public static string ConvertQuarantineResult(string result)
	{
		return result switch
		{
			"quarantined" => TranslationService.GetValue("Quarantined"),
			"replaced" => TranslationService.GetValue("Replaced"),
			"failed" => TranslationService.GetValue("RemovalFailed"),
			"noActionByUser" => TranslationService.GetValue("NoActionByUser"),
			"replaceOnReboot" => TranslationService.GetValue("ReplaceonReboot"),
			"deleteOnReboot" => TranslationService.GetValue("DeleteonReboot"),
			"blocked" => TranslationService.GetValue("Blocked"),
			_ => result,
		};
	}

	/// <summary>
	/// "Activated" and "licensed" both yield the untranslated text "Premium"; any other value
	/// becomes the translated unknown label.
	/// </summary>
	public static string ConvertLicense(string license)
	{
		return license switch
		{
			"Free" => TranslationService.GetValue("Free"),
			"Trial" => TranslationService.GetValue("Trial"),
			"TrialExpired" => TranslationService.GetValue("TrialExpired"),
			"Expired" => TranslationService.GetValue("Expired"),
			"Activated" => "Premium",
			"InGracePeriod" => TranslationService.GetValue("PremiuminGracePeriod"),
			"licensed" => "Premium",
			_ => TranslationService.GetValue("Unknown"),
		};
	}

	/// <summary>
	/// Gives the full scan name used in the scan summary row; ConvertScanOptionType below maps the
	/// same codes to shorter labels.
	/// </summary>
	public static string ConvertScanType(string scanType)
	{
		return scanType switch
		{
			"custom" => TranslationService.GetValue("CustomScan"),
			"threat" => TranslationService.GetValue("ThreatScan"),
			"hyper" => TranslationService.GetValue("QuickScan"),
			"deep" => TranslationService.GetValue("DeepScan"),
			_ => TranslationService.GetValue("Unknown"),
		};
	}

	public static string ConvertScanOptionType(string scanType)
	{
		return scanType switch
		{
			"custom" => TranslationService.GetValue("Custom"),
			"threat" => TranslationService.GetValue("Threat"),
			"hyper" => TranslationService.GetValue("Hyper"),
			"deep" => TranslationService.GetValue("Deep"),
			_ => TranslationService.GetValue("Unknown"),
		};
	}

	/// <summary>
	/// These keys are shared by both bucket dictionaries, the switch above and
	/// ConvertDetectionItemType; dictionary lookups are case-sensitive, so an ObjectType of "ads"
	/// would not match "ADS".
	/// </summary>
	private static readonly string s_process = "process";
	private static readonly string s_module = "module";
	private static readonly string s_regKey = "regKey";
	private static readonly string s_regValue = "regValue";
	private static readonly string s_regData = "regData";
	private static readonly string s_ads = "ADS";
	private static readonly string s_folder = "folder";
	private static readonly string s_file = "file";
	private static readonly string s_physicalSector = "physicalSector";
	private static readonly string s_wmi = "WMI";
	private static readonly string s_website = "website";
	private static readonly string s_exploit = "exploit";
	private static readonly string s_unknown = "unknown";

	/// <summary>
	/// Prints the ten known types in this fixed order; website, exploit and unknown are left out,
	/// and unknown is handled after the switch.
	/// </summary>
	private static void GenerateScanDetails(Dictionary<string, int> itemsCount, Dictionary<string, StringBuilder> itemsDict, StringBuilder output)
	{
		output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("ScanDetails")));
		AppendDetectedItemsInfo(s_process, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_module, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_regKey, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_regValue, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_regData, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_ads, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_folder, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_file, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_physicalSector, itemsCount, itemsDict, output);
		AppendDetectedItemsInfo(s_wmi, itemsCount, itemsDict, output);
	}

	private static void AppendDetectedItemsInfo(string type, Dictionary<string, int> itemsCount, Dictionary<string, StringBuilder> items, StringBuilder output)
	{
		// The count uses N0 in the UI culture, so 1234 prints as "1,234" in en-US. A count of 0
		// prints "0", which makes GenerateRow add the no-malicious-items note, and the buffer for
		// that type is then empty.
		output.AppendLine(GenerateRow(ConvertDetectionItemType(type), itemsCount[type].ToString("N0", System.Globalization.CultureInfo.CurrentUICulture)));
		output.Append(items[type]);
		output.AppendLine("");
	}

	private static void GenerateLogDetails(HistoryReport<ReportDetails> reportEntry, StringBuilder output)
	{
		// AppendLine returns the same builder, so this assignment still leaves output pointing at
		// the caller's builder.
		output = output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("LogDetails")));

		// Both parts use the current culture's short formats.
		var logDate = reportEntry.ReportContent.DetectionLocalDateTime.ToShortDateString();
		var logTime = reportEntry.ReportContent.DetectionLocalDateTime.ToShortTimeString();

		// Scans and protection events differ only in the labels of these two rows.
		if (reportEntry.Type == Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_SCANNER)
		{
			output.AppendLine(GenerateRow(TranslationService.GetValue("ScanDate"), logDate));
			output.AppendLine(GenerateRow(TranslationService.GetValue("ScanTime"), logTime));
		}
		else
		{
			output.AppendLine(GenerateRow(TranslationService.GetValue("ProtectionEventDate"), logDate));
			output.AppendLine(GenerateRow(TranslationService.GetValue("ProtectionEventTime"), logTime));
		}

		// The log file name is formed from the report Id with ".json" added.
		output.AppendLine(GenerateRow(TranslationService.GetValue("LogFile"), reportEntry.ReportContent.Id + ".json"));
		output.AppendLine("");
	}

	private static void GenerateSoftwareInformation(ReportDetails reportContent, StringBuilder output)
	{
		output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("SoftwareInformation")));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Version"), reportContent.ApplicationVersion));
		output.AppendLine(GenerateRow(TranslationService.GetValue("ComponentsVersion"), reportContent.ComponentsUpdatePackageVersion));
		output.AppendLine(GenerateRow(TranslationService.GetValue("UpdatePackageVersion"), reportContent.DbSDKUpdatePackageVersion));
		output.AppendLine(GenerateRow(TranslationService.GetValue("License"), ConvertLicense(reportContent.LicenseState)));
		output.AppendLine("");
	}

	private static void GenerateSystemInformation(ReportDetails reportContent, StringBuilder output)
	{
		output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("SystemInformation")));
		output.AppendLine(GenerateRow(TranslationService.GetValue("OS"), reportContent.Os));
		output.AppendLine(GenerateRow(TranslationService.GetValue("CPU"), reportContent.Cpu));
		output.AppendLine(GenerateRow(TranslationService.GetValue("FileSystem"), reportContent.FileSystem));
		output.AppendLine(GenerateRow(TranslationService.GetValue("User"), reportContent.LoggedOnUserName));
		output.AppendLine("");
	}

	private static void GenerateScanSummary(ReportDetails reportContent, StringBuilder output)
	{
		output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("ScanSummary")));
		output.AppendLine(GenerateRow(TranslationService.GetValue("ScanType"), ConvertScanType(reportContent.SourceDetails.ScanOptions.ScanType)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("ScanInitiatedBy"), ConvertClientType(reportContent.ClientType)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Result"), ConvertScanResult(reportContent.SourceDetails.ScanResult)));
		// replaceZero is false for these count rows, so a zero such as no threats detected prints
		// as a plain "0" without the no-malicious-items note.
		output.AppendLine(GenerateRow(TranslationService.GetValue("ObjectsScanned"), reportContent.SourceDetails.ObjectsScanned.ToString("N0", System.Globalization.CultureInfo.CurrentUICulture), false));
		output.AppendLine(GenerateRow(TranslationService.GetValue("ThreatsDetected"), reportContent.Detections.ToString("N0", System.Globalization.CultureInfo.CurrentUICulture), false));
		output.AppendLine(GenerateRow(TranslationService.GetValue("ThreatsQuarantined"), reportContent.ObjectsQuarantined.ToString("N0", System.Globalization.CultureInfo.CurrentUICulture), false));
		output.AppendLine(GenerateRow(TranslationService.GetValue("ScanDuration"), ConvertScanDuration(reportContent.SourceDetails.ScanDurationSecs)));
		output.AppendLine();
	}

	private static void GenerateScanOptions(ScanOptions scanOptions, StringBuilder output)
	{
		output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("ScanOptions")));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Memory"), BoolToEnabledDisabled(scanOptions.ScanMemoryObjects)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Startup"), BoolToEnabledDisabled(scanOptions.ScanStartupAndRegistry)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Filesystem"), BoolToEnabledDisabled(scanOptions.ScanFileSystem)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Archives"), BoolToEnabledDisabled(scanOptions.ScanArchives)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Rootkits"), BoolToEnabledDisabled(scanOptions.ScanRookits)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("Heuristics"), BoolToEnabledDisabled(scanOptions.UseHeuristics)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("PUP"), PumPupScanOptionConverter(scanOptions.PupHandling)));
		output.AppendLine(GenerateRow(TranslationService.GetValue("PUM"), PumPupScanOptionConverter(scanOptions.PumHandling)));
		output.AppendLine("");

		// The files section appears only when the list is non-null and non-empty, with one path
		// per line.
		if (scanOptions.FilesToScan != null && scanOptions.FilesToScan.Length > 0)
		{
			output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("FilesScanned")));
			foreach (var file in scanOptions.FilesToScan)
			{
				output.AppendLine(file);
			}

			output.AppendLine("");
		}
	}

	/// <summary>
	/// For example, "Scan Summary" becomes "-Scan Summary-".
	/// </summary>
	private static string GenerateStartOfSection(string name)
	{
		return "-" + name + "-";
	}

	/// <summary>
	/// The note is added only when data is exactly "0"; for example ("File", "0") gives "File: 0"
	/// followed by a CRLF and the translated note in parentheses.
	/// </summary>
	private static string GenerateRow(string name, string data, bool replaceZero = true)
	{
		var row = name + ": " + data;
		if (replaceZero && data == "0")
		{
			row += "\r\n(" + TranslationService.GetValue("NoMaliciousItemsDetected") + ")";
		}

		return row;
	}

	/// <summary>
	/// For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds in the hour format, and 125
	/// seconds gives 2 minutes and 5 seconds in the minute format. Hours is the TimeSpan hours
	/// component (0 to 23), and days appear in neither format.
	/// </summary>
	private static string ConvertScanDuration(long seconds)
	{
		var ts = TimeSpan.FromSeconds(seconds);
		if (ts.Hours > 0)
		{
			return string.Format(TranslationService.GetValue("Formathourminsec"), ts.Hours, ts.Minutes, ts.Seconds);
		}

		return string.Format(TranslationService.GetValue("Formatminsec"), ts.Minutes, ts.Seconds);
	}

	private static void GenerateThreatItem(Threat threat, TraceInfo trace, Draberia.Protection.Interop._CCHistoryLogType logType, Dictionary<string, StringBuilder> result, Dictionary<string, int> itemsCount)
	{
		// A type counts as known only when it is non-null and a key in both dictionaries;
		// otherwise the entry goes to the unknown bucket with an ObjectType= prefix showing the
		// raw value or "null".
		var objectType = trace.ObjectType;
		var isKnown = objectType != null && result.ContainsKey(objectType) && itemsCount.ContainsKey(objectType);
		var itemKey = isKnown ? objectType! : s_unknown;

		var output = result[itemKey];
		// Counting is per trace, so a threat with two linked traces adds three to the counts.
		itemsCount[itemKey]++;

		// Fields are joined with ", " in this fixed order, which is the column layout of each
		// entry line.
		var itemData = new List<string>();
		if (!isKnown)
		{
			itemData.Add("ObjectType=" + (objectType == null ? "null" : "\"" + objectType + "\""));
		}

		itemData.Add(threat.ThreatName);
		itemData.Add(trace.ObjectPath);
		itemData.Add(ConvertQuarantineResult(trace.ActionTaken));
		itemData.Add(threat.ThreatID.ToString());
		itemData.Add(threat.RuleId.ToString());
		itemData.Add(threat.RulesVersion);

		// Only scanner and threat logs add the rule string, engine component and signature file
		// version.
		if (logType == Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_SCANNER
			|| logType == Draberia.Protection.Interop._CCHistoryLogType.HISTORYLOG_THREAT)
		{
			itemData.Add(threat.RuleString);
			itemData.Add(threat.SrcEngineComponent);
			itemData.Add(threat.DdsSigFileVersion);
		}

		itemData.Add(trace.ObjectMD5);
		itemData.Add(trace.ObjectSha256);
		// No line break follows the joined fields; it comes from the detail block below or from
		// the final AppendLine.
		output.Append(string.Join(", ", itemData));

		// Website data takes precedence; the exploit block is written only when a trace has no
		// website data.
		if (trace.WebsiteData != null)
		{
			output.AppendLine("");
			output.AppendLine("");
			var website = trace.WebsiteData;
			output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("WebsiteData")));
			// The category row shows the BlockType enum member name.
			output.AppendLine(GenerateRow(TranslationService.GetValue("Category"), website.BlockType.ToString()));
			output.AppendLine(GenerateRow(TranslationService.GetValue("Domain"), website.Url));
			output.AppendLine(GenerateRow(TranslationService.GetValue("IPAddress"), website.Ip));
			output.AppendLine(GenerateRow(TranslationService.GetValue("Port"), website.Port.ToString()));
			output.AppendLine(GenerateRow(TranslationService.GetValue("Type"), website.IsInbound ? TranslationService.GetValue("Inbound") : TranslationService.GetValue("Outbound")));
			output.AppendLine(GenerateRow(TranslationService.GetValue("File"), trace.ObjectPath));
			output.AppendLine("");
		}
		else if (trace.ExploitData != null)
		{
			output.AppendLine("");
			output.AppendLine("");
			var exploit = trace.ExploitData;
			output.AppendLine(GenerateStartOfSection(TranslationService.GetValue("ExploitData")));
			output.AppendLine(GenerateRow(TranslationService.GetValue("AffectedApplication"), exploit.AppDisplayName));
			output.AppendLine(GenerateRow(TranslationService.GetValue("ProtectionLayer"), exploit.LayerText));
			output.AppendLine(GenerateRow(TranslationService.GetValue("ProtectionTechnique"), exploit.ProtectionTechnique));
			output.AppendLine(GenerateRow(TranslationService.GetValue("FileName"), trace.ObjectPath));
			output.AppendLine(GenerateRow(TranslationService.GetValue("URL"), exploit.Url));
			output.AppendLine("");
		}

		// Without a detail block this ends the entry line; after a detail block it adds a further
		// blank line.
		output.AppendLine("");
	}

	/// <summary>
	/// For each threat the main trace is written first, then its linked traces in order, all
	/// sharing the threat's name and identifiers; Threats and LinkedTraces are iterated without
	/// null checks.
	/// </summary>
	private static void CollectDetectedItemsInfo(HistoryReport<ReportDetails> reportEntry, Dictionary<string, StringBuilder> result, Dictionary<string, int> itemsCount)
	{
		foreach (var threat in reportEntry.ReportContent.Threats)
		{
			GenerateThreatItem(threat, threat.MainTrace, reportEntry.Type, result, itemsCount);
			foreach (var trace in threat.LinkedTraces)
			{
				GenerateThreatItem(threat, trace, reportEntry.Type, result, itemsCount);
			}
		}
	}
}
