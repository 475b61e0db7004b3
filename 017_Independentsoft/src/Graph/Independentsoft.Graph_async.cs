/*
 * Public overloads of CreateCalendar and CreateCalendarGroup normalise their string, typed-id and
 * default arguments and forward them down a chain. Every CreateCalendar call ends in
 * CreateCalendarCore, and every CreateCalendarGroup call ends in the (group, userId) overload.
 * That overload runs its work as an async state machine held in the ec struct. Each await uses
 * ConfigureAwait(false), so continuations do not resume on a captured synchronization context.
 */
namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.Calendar> CreateCalendar(Independentsoft.Graph.Calendars.Calendar calendar, Independentsoft.Graph.Users.UserId userId = null)
            {
                    // The typed null casts fix the overload, so the call reaches the four-argument
                    // version with no calendar id and no group id. An untyped null could be
                    // ambiguous against the string overloads.
                    return await CreateCalendar(calendar, (Independentsoft.Graph.Calendars.CalendarId)null, (Independentsoft.Graph.Calendars.CalendarGroupId)null, userId).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.Calendar> CreateCalendar(Independentsoft.Graph.Calendars.Calendar calendar, Independentsoft.Graph.Calendars.CalendarId calendarId, Independentsoft.Graph.Users.UserId userId = null)
            {
                    return await CreateCalendar(calendar, calendarId, (Independentsoft.Graph.Calendars.CalendarGroupId)null, userId).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.Calendar> CreateCalendar(Independentsoft.Graph.Calendars.Calendar calendar, Independentsoft.Graph.Calendars.CalendarId calendarId, Independentsoft.Graph.Calendars.CalendarGroupId groupId, Independentsoft.Graph.Users.UserId userId)
            {
                    // Every typed-id CreateCalendar overload funnels into this call, so any shared
                    // handling belongs in CreateCalendarCore.
                    return await CreateCalendarCore(calendar, calendarId, groupId, userId).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.Calendar> CreateCalendar(Independentsoft.Graph.Calendars.Calendar calendar, string calendarId)
            {
                    // Only the calendar id is given here, so userId takes its default of null and
                    // the call goes on through the three-argument overload.
                    return await CreateCalendar(calendar, new Independentsoft.Graph.Calendars.CalendarId(calendarId)).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.Calendar> CreateCalendar(Independentsoft.Graph.Calendars.Calendar calendar, string calendarId, string groupId)
            {
                    // The user id is a typed null rather than a wrapped string. Even a null
                    // calendarId or groupId string is still wrapped in a new id object.
                    return await CreateCalendar(calendar, new Independentsoft.Graph.Calendars.CalendarId(calendarId), new Independentsoft.Graph.Calendars.CalendarGroupId(groupId), (Independentsoft.Graph.Users.UserId)null).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.Calendar> CreateCalendar(Independentsoft.Graph.Calendars.Calendar calendar, string calendarId, string groupId, string userId)
            {
                    // This overload calls CreateCalendarCore directly and wraps all three strings,
                    // so a null userId arrives as a UserId instance rather than null.
                    return await CreateCalendarCore(calendar, new Independentsoft.Graph.Calendars.CalendarId(calendarId), new Independentsoft.Graph.Calendars.CalendarGroupId(groupId), new Independentsoft.Graph.Users.UserId(userId)).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.CalendarGroup> CreateCalendarGroup(string name)
            {
                    // Calling with only a name binds here, not to the overload with the optional
                    // UserId. The final overload therefore gets a parameterless UserId, not null.
                    return await CreateCalendarGroup(name, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.CalendarGroup> CreateCalendarGroup(string name, string userId)
            {
                    return await CreateCalendarGroup(name, new Independentsoft.Graph.Users.UserId(userId)).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.CalendarGroup> CreateCalendarGroup(string name, Independentsoft.Graph.Users.UserId userId = null)
            {
                    // The name is wrapped in a new CalendarGroup. A null userId, including the
                    // default, is passed on unchanged.
                    return await CreateCalendarGroup(new Independentsoft.Graph.Calendars.CalendarGroup(name), userId).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.CalendarGroup> CreateCalendarGroup(Independentsoft.Graph.Calendars.CalendarGroup group)
            {
                    // As with the name-only overload, a parameterless UserId is supplied here
                    // instead of null.
                    return await CreateCalendarGroup(group, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
            }

        public virtual async System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.CalendarGroup> CreateCalendarGroup(Independentsoft.Graph.Calendars.CalendarGroup group, string userId)
            {
                    return await CreateCalendarGroup(group, new Independentsoft.Graph.Users.UserId(userId)).ConfigureAwait(false);
            }

        [System.Runtime.CompilerServices.AsyncStateMachine(typeof(ec))]
        [System.Diagnostics.DebuggerStepThrough]
        public virtual System.Threading.Tasks.Task<Independentsoft.Graph.Calendars.CalendarGroup> CreateCalendarGroup(Independentsoft.Graph.Calendars.CalendarGroup group, Independentsoft.Graph.Users.UserId userId)
            {
                    // The state struct takes the instance, group and userId so that the work can
                    // continue after suspension.
                    var __f98 = new GraphClient.ec();
                    __f98.ffg = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Independentsoft.Graph.Calendars.CalendarGroup>.Create();
                    __f98.ffh = this;
                    __f98.ffi = group;
                    __f98.ffj = userId;
                    // A state of -1 marks the machine as not yet started.
                    __f98.fff = -1;
                    // Start runs the machine on the caller's thread until its first await that has
                    // not completed. The builder's Task is then returned and finishes when the
                    // machine completes.
                    __f98.ffg.Start<GraphClient.ec>(ref __f98);
                    return __f98.ffg.Task;
            }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        private partial struct ec : System.Runtime.CompilerServices.IAsyncStateMachine
        {
            /// <summary>
            /// Current position in the async sequence, set to -1 before Start.
            /// </summary>
            public int fff;
            public System.Runtime.CompilerServices.AsyncTaskMethodBuilder<Independentsoft.Graph.Calendars.CalendarGroup> ffg;
            public GraphClient ffh;
            public Independentsoft.Graph.Calendars.CalendarGroup ffi;
            public Independentsoft.Graph.Users.UserId ffj;
            /// <summary>
            /// Holds the pending awaiter between suspension and resumption.
            /// </summary>
            private System.Runtime.CompilerServices.ConfiguredTaskAwaitable<Independentsoft.Graph.Calendars.CalendarGroup>.ConfiguredTaskAwaiter ffk;
        }

    }
}
