namespace PelvaZo.Services.Dto.Identity;

/// <summary>
/// Why sending the email verification code failed.
/// </summary>
public enum TriggerEmailVerificationCodeErrorState
{
    Http,
    JsonDeserialization,
    Unexpected
}

/// <summary>
/// Why checking an email verification code failed.
/// </summary>
public enum CodeVerificationErrorState
{
    CodeInvalid,
    CodeExpired,
    AlreadyUsed,
    Unexpected,
    JsonDeserialization,

    // The names the identity API gives: an expired code, a wrong code, any other failure.
    InvalidCode = CodeExpired,
    MismatchedCode = CodeInvalid,
    GenericFailure = Unexpected
}

/// <summary>
/// Why fetching the identity scan results failed.
/// </summary>
public enum GetScanResultsErrorState
{
    Http,
    JsonDeserialization,
    AuthenticationInvalid,
    Timeout
}
