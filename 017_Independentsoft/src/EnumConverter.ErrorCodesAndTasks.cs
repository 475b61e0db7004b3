internal static partial class EnumConverter
{
    /// <summary>
    /// Maps each UserSettingName member to the string ch.hgy returns for a fixed numeric key, with
    /// one key per member. Each case returns at once, so no case runs into the next. A value that
    /// no case names, such as an integer cast to the enum, leaves the switch and takes the fallback
    /// at the end. A member added to the enum needs its own case and key here, or it is written as
    /// the fallback text.
    /// </summary>
    internal static string UserSettingNameToString(Independentsoft.Exchange.Autodiscover.UserSettingName value)
    {
        // The switch jumps on the enum's underlying value. The order of the cases does not change
        // the result, since C# rejects two labels with the same constant value.
        switch (value)
        {
            case Independentsoft.Exchange.Autodiscover.UserSettingName.Alias:
            {
                return ch.hgy(15064);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.AlternateMailboxes:
            {
                return ch.hgy(15030);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.CasVersion:
            {
                return ch.hgy(15009);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.CrossOrganizationSharingEnabled:
            {
                return ch.hgy(14996);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpDeliveryReportUrlFragment:
            {
                return ch.hgy(14964);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpEmailSubscriptionsUrlFragment:
            {
                return ch.hgy(14953);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTextMessagingUrlFragment:
            {
                return ch.hgy(14922);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpVoicemailUrlFragment:
            {
                return ch.hgy(14894);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EwsSupportedSchemas:
            {
                return ch.hgy(14854);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpDeliveryReportUrl:
            {
                return ch.hgy(15346);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpEmailSubscriptionsUrl:
            {
                return ch.hgy(15319);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTextMessagingUrl:
            {
                return ch.hgy(15280);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpUrl:
            {
                return ch.hgy(15252);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpVoicemailUrl:
            {
                return ch.hgy(15259);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEwsUrl:
            {
                return ch.hgy(15102);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalImap4Connections:
            {
                return ch.hgy(15219);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalMailboxServer:
            {
                return ch.hgy(15188);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalMailboxServerAuthenticationMethods:
            {
                return ch.hgy(15170);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalMailboxServerRequiresSSL:
            {
                return ch.hgy(15125);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalOABUrl:
            {
                return ch.hgy(15606);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalPop3Connections:
            {
                return ch.hgy(15589);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalSmtpConnections:
            {
                return ch.hgy(15581);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalUMUrl:
            {
                return ch.hgy(15541);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalWebClientUrls:
            {
                return ch.hgy(15547);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpDeliveryReportUrl:
            {
                return ch.hgy(15505);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpEmailSubscriptionsUrl:
            {
                return ch.hgy(15478);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTextMessagingUrl:
            {
                return ch.hgy(15447);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpUrl:
            {
                return ch.hgy(15435);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpVoicemailUrl:
            {
                return ch.hgy(15418);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEwsUrl:
            {
                return ch.hgy(15378);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalImap4Connections:
            {
                return ch.hgy(15361);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalMailboxServer:
            {
                return ch.hgy(15866);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalMailboxServerDN:
            {
                return ch.hgy(15824);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalOABUrl:
            {
                return ch.hgy(15816);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalPop3Connections:
            {
                return ch.hgy(15807);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcClientServer:
            {
                return ch.hgy(15767);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalSmtpConnections:
            {
                return ch.hgy(15759);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalUMUrl:
            {
                return ch.hgy(15719);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalWebClientUrls:
            {
                return ch.hgy(15701);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.MailboxDN:
            {
                return ch.hgy(15683);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.PublicFolderServer:
            {
                return ch.hgy(17968);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.UserDeploymentId:
            {
                return ch.hgy(15669);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.UserDisplayName:
            {
                return ch.hgy(15654);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpRetentionPolicyTagsUrl:
            {
                return ch.hgy(15638);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpPublishingUrl:
            {
                return ch.hgy(16112);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpPhotoUrl:
            {
                return ch.hgy(16105);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpConnectUrl:
            {
                return ch.hgy(16069);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxUrl:
            {
                return ch.hgy(16051);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxCreatingUrl:
            {
                return ch.hgy(16021);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxEditingUrl:
            {
                return ch.hgy(15991);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpTeamMailboxHidingUrl:
            {
                return ch.hgy(15952);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEcpExtensionInstallationUrl:
            {
                return ch.hgy(15920);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalEmwsUrl:
            {
                return ch.hgy(15900);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalPhotosUrl:
            {
                return ch.hgy(15884);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpRetentionPolicyTagsUrlFragment:
            {
                return ch.hgy(16382);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpPublishingUrlFragment:
            {
                return ch.hgy(16344);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpPhotoUrlFragment:
            {
                return ch.hgy(16305);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpConnectUrlFragment:
            {
                return ch.hgy(16301);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTeamMailboxUrlFragment:
            {
                return ch.hgy(16283);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTeamMailboxCreatingUrlFragment:
            {
                return ch.hgy(16253);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpTeamMailboxEditingUrlFragment:
            {
                return ch.hgy(16223);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EcpExtensionInstallationUrlFragment:
            {
                return ch.hgy(16184);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpRetentionPolicyTagsUrl:
            {
                return ch.hgy(16132);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpPublishingUrl:
            {
                return ch.hgy(12518);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpPhotoUrl:
            {
                return ch.hgy(12511);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpConnectUrl:
            {
                return ch.hgy(12491);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxUrl:
            {
                return ch.hgy(12449);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxCreatingUrl:
            {
                return ch.hgy(12443);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxEditingUrl:
            {
                return ch.hgy(12389);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpTeamMailboxHidingUrl:
            {
                return ch.hgy(12358);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEcpExtensionInstallationUrl:
            {
                return ch.hgy(12326);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEmwsUrl:
            {
                return ch.hgy(12290);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalPhotosUrl:
            {
                return ch.hgy(12786);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalServerExclusiveConnect:
            {
                return ch.hgy(12780);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEwsVersion:
            {
                return ch.hgy(15085);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.MobileMailboxPolicy:
            {
                return ch.hgy(12739);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.DocumentSharingLocations:
            {
                return ch.hgy(12735);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.UserMSOnline:
            {
                return ch.hgy(12688);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalMailboxServerAuthenticationMethods:
            {
                return ch.hgy(12677);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.MailboxVersion:
            {
                return ch.hgy(12648);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.SPMySiteHostUrl:
            {
                return ch.hgy(12639);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.SiteMailboxCreationUrl:
            {
                return ch.hgy(12623);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcHttpServer:
            {
                return ch.hgy(12582);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcHttpConnectivityRequiresSsl:
            {
                return ch.hgy(12572);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InternalRpcHttpAuthenticationMethod:
            {
                return ch.hgy(13051);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalServerExclusiveConnect:
            {
                return ch.hgy(12999);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ExchangeRpcUrl:
            {
                return ch.hgy(12966);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.ShowGalAsDefaultView:
            {
                return ch.hgy(12949);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.AutoDiscoverSMTPAddress:
            {
                return ch.hgy(12930);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InteropExternalEwsUrl:
            {
                return ch.hgy(12922);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.InteropExternalEwsVersion:
            {
                return ch.hgy(12880);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.PublicFolderInformation:
            {
                return ch.hgy(12874);
            }
            // RedirectUrl here uses key 12834, which ParseErrorCode also tests for
            // ErrorCode.RedirectUrl and ErrorCodeToString writes for it. The setting name and the
            // error code are therefore both produced by ch.hgy(12834), and changing the key in one
            // place and not the others makes them differ.
            case Independentsoft.Exchange.Autodiscover.UserSettingName.RedirectUrl:
            {
                return ch.hgy(12834);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.EwsPartnerUrl:
            {
                return ch.hgy(12822);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.CertPrincipalName:
            {
                return ch.hgy(12804);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.GroupingInformation:
            {
                return ch.hgy(13302);
            }
            case Independentsoft.Exchange.Autodiscover.UserSettingName.MapiHttpEnabled:
            {
                return ch.hgy(13282);
            }
        }
        // Reached only for a value matched by none of the cases. It returns ch.hgy(13266), a key
        // no case uses, so an unnamed value still yields a string instead of an exception.
        return ch.hgy(13266);
    }

    /// <summary>
    /// Turns text into an ErrorCode by testing it against eleven keys in a fixed order, one member
    /// per key, and the first equal key wins. C# string == is an exact ordinal, case-sensitive
    /// comparison, so text that differs from a key only in letter case or surrounding whitespace
    /// matches nothing and falls to the default. ErrorCodeToString returns the same key for each
    /// member. If a key here changes without the matching change there, a value written by one side
    /// is read back as another member.
    /// </summary>
    internal static Independentsoft.Exchange.Autodiscover.ErrorCode ParseErrorCode(string value)
    {
        // NoError is tested first, with key 13273. The same member is returned below for unmatched
        // input, so a caller cannot tell from the result alone whether the text named NoError or
        // was unknown.
        if (value == ch.hgy(13273))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.NoError;
        }
        else if (value == ch.hgy(13249))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.RedirectAddress;
        }
        else if (value == ch.hgy(12834))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.RedirectUrl;
        }
        else if (value == ch.hgy(13233))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidUser;
        }
        else if (value == ch.hgy(13221))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidRequest;
        }
        else if (value == ch.hgy(13204))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidSetting;
        }
        else if (value == ch.hgy(13211))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.SettingIsNotAvailable;
        }
        else if (value == ch.hgy(13169))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.ServerBusy;
        }
        else if (value == ch.hgy(13156))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidDomain;
        }
        else if (value == ch.hgy(13162))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.NotFederated;
        }
        else if (value == ch.hgy(13151))
        {
            return Independentsoft.Exchange.Autodiscover.ErrorCode.InternalServerError;
        }

        // Fallback for text that matches none of the eleven keys. A null value also lands here as
        // long as no key is null, because == between null and a non-null string is false.
        // Unrecognised text therefore yields the same member as the NoError text.
        return Independentsoft.Exchange.Autodiscover.ErrorCode.NoError;
    }

    /// <summary>
    /// Writes an ErrorCode back to text. Each of the eleven named members uses the same key that
    /// ParseErrorCode tests for it, so for those members parsing the output gives back the member
    /// that was written.
    /// </summary>
    internal static string ErrorCodeToString(Independentsoft.Exchange.Autodiscover.ErrorCode value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.Autodiscover.ErrorCode.NoError:
            {
                return ch.hgy(13273);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.RedirectAddress:
            {
                return ch.hgy(13249);
            }
            // Same shared key 12834 as in ParseErrorCode and UserSettingNameToString.
            case Independentsoft.Exchange.Autodiscover.ErrorCode.RedirectUrl:
            {
                return ch.hgy(12834);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidUser:
            {
                return ch.hgy(13233);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidRequest:
            {
                return ch.hgy(13221);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidSetting:
            {
                return ch.hgy(13204);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.SettingIsNotAvailable:
            {
                return ch.hgy(13211);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.ServerBusy:
            {
                return ch.hgy(13169);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.InvalidDomain:
            {
                return ch.hgy(13156);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.NotFederated:
            {
                return ch.hgy(13162);
            }
            case Independentsoft.Exchange.Autodiscover.ErrorCode.InternalServerError:
            {
                return ch.hgy(13151);
            }
        }
        // Any ErrorCode value outside the eleven cases is written with key 13273, the NoError key,
        // so ParseErrorCode reads it back as NoError. For example, (ErrorCode)99, if no member has
        // that value, skips every case, becomes ch.hgy(13273), and then parses as NoError.
        return ch.hgy(13273);
    }

    /// <summary>
    /// Reads a task status from text by comparing it with five keys in turn, for Completed,
    /// Deferred, InProgress, NotStarted and WaitingOnOthers, using ordinal, case-sensitive string
    /// ==. The first key that equals the value decides the result. TaskStatusToString returns these
    /// same keys for the same members, so each of the five reads back as itself. Text that matches
    /// none of them yields TaskStatus.None rather than an exception.
    /// </summary>
    internal static Independentsoft.Exchange.TaskStatus ParseTaskStatus(string value)
    {
        // Trace: if value equals ch.hgy(13117), this first test against 13131 fails, the next one
        // returns Deferred, and the remaining tests are never run.
        if (value == ch.hgy(13131))
        {
            return Independentsoft.Exchange.TaskStatus.Completed;
        }
        else if ((value == ch.hgy(13117)))
        {
            return Independentsoft.Exchange.TaskStatus.Deferred;
        }
        else if ((value == ch.hgy(13094)))
        {
            return Independentsoft.Exchange.TaskStatus.InProgress;
        }
        else if ((value == ch.hgy(13097)))
        {
            return Independentsoft.Exchange.TaskStatus.NotStarted;
        }
        else if ((value == ch.hgy(13084)))
        {
            return Independentsoft.Exchange.TaskStatus.WaitingOnOthers;
        }

        // None has no key of its own here and is reached only when all five comparisons fail, so
        // unknown text and null both give None.
        return Independentsoft.Exchange.TaskStatus.None;
    }

    /// <summary>
    /// Writes a TaskStatus with the same five keys ParseTaskStatus tests, one per member, in a
    /// switch whose cases each return at once. TaskStatus.None has no case, so it leaves the switch
    /// together with any other unnamed value.
    /// </summary>
    internal static string TaskStatusToString(Independentsoft.Exchange.TaskStatus value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.TaskStatus.Completed:
            {
                return ch.hgy(13131);
            }
            case Independentsoft.Exchange.TaskStatus.Deferred:
            {
                return ch.hgy(13117);
            }
            case Independentsoft.Exchange.TaskStatus.InProgress:
            {
                return ch.hgy(13094);
            }
            case Independentsoft.Exchange.TaskStatus.NotStarted:
            {
                return ch.hgy(13097);
            }
            case Independentsoft.Exchange.TaskStatus.WaitingOnOthers:
            {
                return ch.hgy(13084);
            }
        }
        // Fallback key 11999 covers None and any value without a case. ParseTaskStatus does not
        // test 11999, so this text comes back as None only through that method's own fallback.
        // Trace: TaskStatus.None matches no case and yields ch.hgy(11999). ParseTaskStatus then
        // compares it with keys 13131, 13117, 13094, 13097 and 13084, and returns None if none of
        // them is equal. TaskDelegateStateToString uses the same fallback key.
        return ch.hgy(11999);
    }

    /// <summary>
    /// Reads an IdFormat from text by testing, in order, the keys for EntryId, EwsId, EwsLegacyId,
    /// HexEntryId and OwaId, with exact ordinal comparison. StoreId has no key tested here and is
    /// the result whenever no key matches.
    /// </summary>
    internal static Independentsoft.Exchange.IdFormat ParseIdFormat(string value)
    {
        // Trace: for text equal to ch.hgy(13554), the tests for 13068 and 13556 fail and the third
        // returns EwsLegacyId.
        if (value == ch.hgy(13068))
        {
            return Independentsoft.Exchange.IdFormat.EntryId;
        }
        else if (value == ch.hgy(13556))
        {
            return Independentsoft.Exchange.IdFormat.EwsId;
        }
        else if (value == ch.hgy(13554))
        {
            return Independentsoft.Exchange.IdFormat.EwsLegacyId;
        }
        else if (value == ch.hgy(13542))
        {
            return Independentsoft.Exchange.IdFormat.HexEntryId;
        }
        else if (value == ch.hgy(13545))
        {
            return Independentsoft.Exchange.IdFormat.OwaId;
        }

        // StoreId serves as the fallback. Unknown text and the text IdFormatToString writes for
        // StoreId (key 13527, which is not tested above) both come out as StoreId.
        return Independentsoft.Exchange.IdFormat.StoreId;
    }

    /// <summary>
    /// Writes an IdFormat with the keys ParseIdFormat tests for the same five members. Every other
    /// value, StoreId included, leaves the switch without taking a case.
    /// </summary>
    internal static string IdFormatToString(Independentsoft.Exchange.IdFormat value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.IdFormat.EntryId:
            {
                return ch.hgy(13068);
            }
            case Independentsoft.Exchange.IdFormat.EwsId:
            {
                return ch.hgy(13556);
            }
            case Independentsoft.Exchange.IdFormat.EwsLegacyId:
            {
                return ch.hgy(13554);
            }
            case Independentsoft.Exchange.IdFormat.HexEntryId:
            {
                return ch.hgy(13542);
            }
            case Independentsoft.Exchange.IdFormat.OwaId:
            {
                return ch.hgy(13545);
            }
        }
        // Key 13527 is the text for StoreId and for any value without a case. ParseIdFormat maps
        // it back to StoreId only through its fallback, since it never tests this key.
        return ch.hgy(13527);
    }

    /// <summary>
    /// Reads a TaskDelegateState from text with five ordinal, case-sensitive comparisons, in order
    /// Accepted, Declined, NoMatch, Owned and OwnNew, and the first equal key wins. Each key is the
    /// one TaskDelegateStateToString writes for that member, so the two methods must change
    /// together.
    /// </summary>
    internal static Independentsoft.Exchange.TaskDelegateState ParseTaskDelegateState(string value)
    {
        if (value == ch.hgy(13535))
        {
            return Independentsoft.Exchange.TaskDelegateState.Accepted;
        }
        else if (value == ch.hgy(13504))
        {
            return Independentsoft.Exchange.TaskDelegateState.Declined;
        }
        else if (value == ch.hgy(13513))
        {
            return Independentsoft.Exchange.TaskDelegateState.NoMatch;
        }
        else if (value == ch.hgy(10071))
        {
            return Independentsoft.Exchange.TaskDelegateState.Owned;
        }
        else if (value == ch.hgy(13489))
        {
            return Independentsoft.Exchange.TaskDelegateState.OwnNew;
        }

        // Unknown text and null fall to TaskDelegateState.None, which has no key tested above.
        return Independentsoft.Exchange.TaskDelegateState.None;
    }

    /// <summary>
    /// Writes a TaskDelegateState with one key per named member, mirroring ParseTaskDelegateState,
    /// so each of the five named members reads back as itself. None and any value without a case
    /// reach the fallback.
    /// </summary>
    internal static string TaskDelegateStateToString(Independentsoft.Exchange.TaskDelegateState value)
    {
        switch (value)
        {
            case Independentsoft.Exchange.TaskDelegateState.Accepted:
            {
                return ch.hgy(13535);
            }
            case Independentsoft.Exchange.TaskDelegateState.Declined:
            {
                return ch.hgy(13504);
            }
            case Independentsoft.Exchange.TaskDelegateState.NoMatch:
            {
                return ch.hgy(13513);
            }
            case Independentsoft.Exchange.TaskDelegateState.Owned:
            {
                return ch.hgy(10071);
            }
            case Independentsoft.Exchange.TaskDelegateState.OwnNew:
            {
                return ch.hgy(13489);
            }
        }
        // Uses the same fallback key 11999 as TaskStatusToString. ParseTaskDelegateState does not
        // test it, so the text reads back as None only through that method's own fallback.
        return ch.hgy(11999);
    }

    /// <summary>
    /// Reads an EventType from text with six ordinal, case-sensitive comparisons, in order Copied,
    /// Created, Deleted, Modified, Moved and NewMail, and the first equal key wins. No key is
    /// tested for FreeBusyChanged; that member is only ever produced by the fallback at the end.
    /// </summary>
    internal static Independentsoft.Exchange.EventType ParseEventType(string value)
    {
        if (value == ch.hgy(4801))
        {
            return Independentsoft.Exchange.EventType.Copied;
        }
        else if (value == ch.hgy(4757))
        {
            return Independentsoft.Exchange.EventType.Created;
        }
        else if (value == ch.hgy(6019))
        {
            return Independentsoft.Exchange.EventType.Deleted;
        }
        else if (value == ch.hgy(13496))
        {
            return Independentsoft.Exchange.EventType.Modified;
        }
        else if (value == ch.hgy(13486))
        {
            return Independentsoft.Exchange.EventType.Moved;
        }
        else if (value == ch.hgy(13457))
        {
            return Independentsoft.Exchange.EventType.NewMail;
        }

        // FreeBusyChanged is returned for every text that matches none of the six keys. The result
        // is the same whether the text was meant for FreeBusyChanged or is simply unknown, so a
        // caller cannot tell the two apart from the return value.
        return Independentsoft.Exchange.EventType.FreeBusyChanged;
    }
}
