/// <summary>
/// Delegate taking no arguments that returns a NitroDomainManager.
/// </summary>
public delegate Nitro.NitroDomainManager GetSecurityDomain();
