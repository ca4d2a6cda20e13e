/*
 * Immutable bundle of a permissions validator, its violation action, and the worker and user to
 * check.
 */
namespace FenrefenEngine;

internal readonly struct ValidationTask
{
    public readonly IWorkerPermissions validator;
    public readonly PermissionViolationAction action;
    public readonly Worker worker;
    public readonly User user;

    public ValidationTask(IWorkerPermissions validator, PermissionViolationAction action, Worker worker, User user)
    {
        this.validator = validator;
        this.action = action;
        this.worker = worker;
        this.user = user;
    }
}
