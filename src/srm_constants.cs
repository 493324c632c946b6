/*
 * Numeric codes for DR plan operations and states, DR solution and protected-target kinds, SRA
 * error and warning results, and log severity. Nonzero plan operation and plan status members are
 * distinct single bits, while solution and target kinds count up from zero to a closing MAX.
 */
namespace SyvoVia
{
    /// <summary>
    /// UNKNOWN 0, READY 1, CREATE 2, then DELETE 4 doubling up to STOP 65536; MAX 131072 is one bit
    /// past the last operation.
    /// </summary>
    enum DRPlanOPStatus
    {
        PLAN_OP_UNKNOWN = 0,
        PLAN_OP_READY,
        PLAN_OP_CREATE,
        PLAN_OP_DELETE = (1 << 2),
        PLAN_OP_EDIT = (1 << 3),
        PLAN_OP_SYNC = (1 << 4),
        PLAN_OP_SWITCHOVER = (1 << 5),
        PLAN_OP_FAILOVER = (1 << 6),
        PLAN_OP_COMMIT_FAILOVER = (1 << 7),
        PLAN_OP_UNDO_FAILOVER = (1 << 8),
        PLAN_OP_TESTFAILOVER = (1 << 9),
        PLAN_OP_CLEANUP_TESTFAILOVER = (1 << 10),
        PLAN_OP_PROMOTE = (1 << 11),
        PLAN_OP_DEMOTE = (1 << 12),
        PLAN_OP_REPROTECT = (1 << 13),
        PLAN_OP_EXPORT = (1 << 14),
        PLAN_OP_IMPORT = (1 << 15),
        PLAN_OP_STOP = (1 << 16),
        PLAN_OP_MAX = (1 << 17)
    }

    /// <summary>
    /// Same single-bit layout: READY 1, NOT_SYNC_YET 2, FAILOVER 4, up to NOT_EXIMPORT_YET 4096,
    /// with MAX 8192 above them.
    /// </summary>
    enum DRPlanStatus
    {
        PLAN_UNKNOWN = 0,
        PLAN_READY,
        PLAN_NOT_SYNC_YET,
        PLAN_FAILOVER = (1 << 2),
        PLAN_TESTFAILOVER = (1 << 3),
        PLAN_REMOTE_DISCONNECT = (1 << 4),
        PLAN_NOT_EXIST = (1 << 5),
        PLAN_VOLUME_CRASH = (1 << 6),
        PLAN_STOPPING = (1 << 7),
        PLAN_NO_REMOTE_PERMISSION = (1 << 8),
        PLAN_TARGET_NOT_EXIST = (1 << 9),
        PLAN_REPLICATION_NOT_EXIST = (1 << 10),
        PLAN_NOT_SUPPORTED = (1 << 11),
        PLAN_NOT_EXIMPORT_YET = (1 << 12),
        PLAN_MAX = (1 << 13)
    }

    /// <summary>
    /// MAX is 4, equal to the count of kinds before it; DRProtectedTargetType follows the same
    /// pattern.
    /// </summary>
    enum DRSolutionType
    {
        SOLUTION_UNKNOWN = 0,
        SOLUTION_VELVERIX_DR,
        SOLUTION_VMWARE_SRM,
        SOLUTION_SYSTEM_DR,
        SOLUTION_MAX
    }

    enum DRProtectedTargetType
    {
        TARGET_UNKNOWN = 0,
        TARGET_LUN,
        TARGET_SHARE,
        TARGET_VOLUME,
        TARGET_MAX
    }

    /// <summary>
    /// Every value is explicit and grouped by thousands and hundreds, so inserting a member shifts
    /// no other code.
    /// </summary>
    public enum SRAErrorWarning
    {
        NoError = 0,
        FailParseCmd = 1001,
        InputPairInvalid = 1002,
        InputConnInvalid = 1003,
        FailSendCmd = 1004,
        ArrayMissing = 1101,
        DeviceMissing = 1102,
        PrivilegeInvalid = 1103,

        NoSnapshot = 2001,
        DeviceBusy = 2002,
        MismatchRecoveryPoint = 2003,
        FailoverTargetMissing = 2101,
        UnhealthyLUN = 2102,

        CloneDuringFailover = 5001,
        FailPresent = 5002,
    }

    public enum logLevel
    {
        Info,
        Warning,
        Error
    }
}
