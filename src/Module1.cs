/*
 * Static helpers over raw struct pointers: string search and comparison on gd buffers and C
 * strings, accessors and state changes for two message-queue layouts (gg, which signals condition
 * objects, and gj, whose wait methods return 0 at once), a lock guard gn, packing and unpacking of
 * 64-bit OMS error codes, parsing of '@'-delimited codes, and a few registry, mutex,
 * window-message and device-table routines. Many methods take the object as c and read or write
 * one field, return c for chaining, or reach a member at a fixed byte offset inside it. A guard
 * built by dka is released by dkb or dog and taken again by dof. A queue set up by dkg or dmf
 * starts in state 1, moves to 2 or 3 through dlw or dnv, and goes back to 1 through dlx or dnw.
 * Codes built by oms_set_oms_error are read back by oms_get_oms_error, oms_get_error_src and dtg.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using S71200IPControls;
using System.Data;
using System.Security.Cryptography;
using Microsoft.Win32;

internal unsafe partial class Module1
{

    /* Find str in this string starting at pos */
    internal static unsafe int dih(gd* c, gd* str, uint pos)
    {
        // The search starts pos elements into c's buffer, and the result is turned back into an
        // index from the buffer start rather than from pos; dce is returned when dyr finds
        // nothing.
        var p = c->buf + pos;

        var str_len = dyo(str->buf);
        var s = dyr(p, str->buf, str_len);
        return s == null ? dce : (int)(s - c->buf);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dij(gd* c, gd* s)
    {
        // Lengths are compared first, so buffers of different length are unequal without calling
        // din.
        return c->len() == s->len () && din(c, s) == 0;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dik(gd* c, gd* s)
    {
        // Less-than test; a proper prefix sorts first because din falls back to the length
        // difference.
        return din (c, s) < 0;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dil(gd* c, gd* s)
    {
        return din (c, s) > 0;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dim(gd* c, gd* s)
    {
        // Exact negation of dij, so for any pair exactly one of dij and dim is true.
        return !(c->len() == s->len () && din (c, s) == 0);
    }

    /* Compare this to str lexicographically and return < 0, == 0, or >
    0 as this string is <, ==, or > than str. */
    internal static unsafe int 
    din(gd* c, gd* s)
    /* String comparison function. */
    {
        var c_buf = c->buf;
        var s_buf = s->buf;
        // The same buffer on both sides is equal at once, with no call to dyq.
        if (c_buf == s_buf)
            return 0;

        uint min_len = (uint)(s->len () < c->len () ? s->len () : c->len ());
        // dyq gets twice the shorter length; if that prefix matches, the length difference
        // decides, e.g. "ab" against "abc" gives 2 - 3 = -1.
        var retv = dyq(c_buf, s_buf, (uint)(min_len *2u));
        if (retv == 0)
            retv = c->len() - s->len();
        return retv;
    }

    internal static unsafe void 
dio(gd* c)
    {
    }

    internal static unsafe gg* 
    dis(gf* c)
    {
        return c->prev_;
    }

    internal static unsafe int 
    diy(gf* c, ACE_Message_Block* e)
    {
        // Always returns -1 without touching e.
        return -1;
    }

    internal static unsafe char* 
    diz(gf* c)
    {
        // Returns the address 12 bytes into the owning queue_ object, or null when c belongs to no
        // queue.
        var m = c->queue_;
        if (m == null)
            return null;
        else
            return (char*)((byte*)m + 12);
    }

    internal static unsafe void 
    dja(gf* c, gf* e)
    {
        c->next_ = e;
    }

    internal static unsafe gf* 
    dja(gf* c)
    {
        return c->next_;
    }

    internal static unsafe gf* 
    djb(gf* c)
    {
        var module = c->queue_;
        if (module == null)
            return null;

        var first = module->first_;
        // Returns the other member of the queue's first_/second_ pair; if c is neither, the result
        // is null.
        return first == c ? module->second_ : module->second_ == c ? first : null;
    }

    internal static unsafe gh* 
    djc(gf* c)
    {
        return c->queue_;
    }

    internal static unsafe void 
djf(gf* c)
    {
    }

    internal static unsafe gj* 
dji(gi* c)
    {
        return c->prev_;
    }

    internal static unsafe int 
djo(gi* c, ACE_Message_Block* e)
    {
        // Always returns -1 without touching e.
        return -1;
    }

    internal static unsafe char* 
djp(gi* c)
    {
        // Same as diz for the gi layout: 12 bytes into queue_, or null without a queue.
        var m = c->queue_;
        if (m == null)
            return null;
        else
            return (char*)((byte*)m + 12);
    }

    internal static unsafe void 
djq(gi* c, gi* e)
    {
        c->next_ = e;
    }

    internal static unsafe gi* 
djq(gi* c)
    {
        return c->next_;
    }

    internal static unsafe gi* 
djr(gi* c)
    {
        var module = c->queue_;
        if (module == null)
            return null;

        var first = module->first_;
        // The partner of c in the pair, or null when c is neither first_ nor second_.
        return first == c ? module->second_ : module->second_ == c ? first : null;
    }

    internal static unsafe gk* 
    djs(gi* c)
    {
        return c->queue_;
    }

    internal static unsafe void 
djv(gi* c)
    {
    }

    /// <summary>
    /// Guard setup: stores the lock, then records dzf's result as owner_id; -1 there marks the
    /// guard as not holding the lock.
    /// </summary>
    internal static unsafe gn* 
dka(gn* c, ACE_Thread_Mutex* l)
    {
        c->lock_ = l;
        c->owner_id = 0;
        c->owner_id = dzf(l);
        return c;
    }

    internal static unsafe void 
dkb(gn* c)
    {
        // owner_id is set to -1 before dzg, so a second call finds -1 and releases nothing.
        if (c->owner_id != -1)
        {
            c->owner_id = -1;
            dzg(c->lock_);
        }
    }

    internal static unsafe int 
dkc(gn* c)
    {
        // 1 while the guard holds the lock, 0 once owner_id is -1.
        return c->owner_id == -1 ? 0 : 1;
    }

    internal static unsafe uint* 
    dkd(uint* t1, uint* t2)
    {
        // Pointer to the larger value; on a tie t2 is returned.
        return *t1 > *t2 ? t1 : t2;
    }

    internal static unsafe uint* 
    dke(uint* t1, uint* t2)
    {
        // Pointer to the smaller value; on a tie t2 is returned, since t1 is chosen only when *t2
        // is strictly greater.
        return *t2 > *t1 ? t1 : t2;
    }

    /// <summary>
    /// Resets the queue to empty in state 1 with the given water marks; the uint marks are stored
    /// as int and cast back by the readers.
    /// </summary>
    internal static unsafe int 
    dkg(gg* c, uint hwm, uint lwm, ACE_Notification_Strategy* ns)
    {
        c->high_water_mark_ = (int)hwm;
        c->low_water_mark_ = (int)lwm;
        c->state_ = 1;
        c->cur_bytes_ = 0;
        c->cur_length_ = 0;
        c->cur_count_ = 0;
        c->tail_ = null;
        c->head_ = null;
        c->notification_strategy_ = ns;
        return 0;
    }

    internal static unsafe int 
    dlg(gg* c)
    {
        return c->state_;
    }

    internal static unsafe int 
dlh(gg* c)
    {
        return c->state_ == 2 ? 1 : 0;
    }

    internal static unsafe void 
dlj(gg* c, ACE_Notification_Strategy* s)
    {
        c->notification_strategy_ = s;
    }

    internal static unsafe ACE_Notification_Strategy* 
dlj(gg* c)
    {
        return c->notification_strategy_;
    }

    internal static unsafe ACE_Thread_Mutex*
        
    dlk(gg* c)
    {
        // The mutex lives inline at byte offset 40 of the queue.
        return (ACE_Thread_Mutex*)((byte*)c + 40);
    }

    internal static unsafe void 
    dll(gg* c)
    {
    }

    internal static unsafe int 
    dlu(gg* c)
    {
        // Both sides are compared as uint, so a high-water mark above int.MaxValue, stored
        // negative, still orders correctly.
        return (uint)c->cur_bytes_ >= (uint)c->high_water_mark_ ? 1 : 0;
    }

    internal static unsafe int 
dlv(gg* c)
    {
        // 1 when the queue has no tail, meaning it holds no blocks.
        return c->tail_ == null ? 1 : 0;
    }

    /// <summary>
    /// Returns the state held before the call; a queue already in state 2 is left as it is and its
    /// conditions are not signalled.
    /// </summary>
    internal static unsafe int 
    dlw(gg* c, int pulse)
    {
        var dt = c->state_;
        if (dt != 2)
        {
            var dtr6 = (int*)c;
            
            // The two condition objects sit at int offsets 17 and 29 (byte offsets 68 and 116);
            // both are signalled so that any waiters see the state change.
            dzq((ACE_Condition_Thread_Mutex*)(dtr6 + 17));
            dzq((ACE_Condition_Thread_Mutex*)(dtr6 + 29));
            c->state_ = pulse != 0 ? 3 : 2;
        }
        return dt;
    }

    internal static unsafe int 
    dlx(gg* c)
    {
        // Returns the previous state and puts the queue back in state 1 whatever it was.
        var dt = c->state_;
        c->state_ = 1;
        return dt;
    }

    internal static unsafe int 
    dma(gg* c)
    {
        int retv = -1;
        // Any nonzero result from dzp on the condition at int offset 29 becomes -1.
        if (dzp((ACE_Condition_Thread_Mutex*)(((int*)c)+29)) == 0)
            retv = 0;
        return retv;
    }

    internal static unsafe int 
    dmb(gg* c)
    {
        int retv = -1;
        // Same as dma, for the condition at int offset 17.
        if (dzp((ACE_Condition_Thread_Mutex*)(((int*)c) + 17)) == 0)
            retv = 0;
        return retv;
    }

    internal static unsafe gf* 
dmc(gh* c, gf* orig)
    {
        var first = c->first_;
        if (first == orig)
            return c->second_;
        // Returns the other half of the pair, or null when orig is neither member.
        return c->second_ == orig ? first : null;
    }

    internal static unsafe char* 
    dmd(gh* c)
    {
        return (char*)((byte*)c + 12);
    }

    /// <summary>
    /// Same reset as dkg, for the gj layout.
    /// </summary>
    internal static unsafe int 
dmf(gj* c, uint hwm, uint lwm, ACE_Notification_Strategy* ns)
    {
        c->high_water_mark_ = (int)hwm;
        c->low_water_mark_ = (int)lwm;
        c->state_ = 1;
        c->cur_bytes_ = 0;
        c->cur_length_ = 0;
        c->cur_count_ = 0;
        c->tail_ = null;
        c->head_ = null;
        c->notification_strategy_ = ns;
        return 0;
    }

    internal static unsafe void 
dmx(gj* c, uint new_size)
    {
        // Stored as int: 3000000000 becomes -1294967296, and the getter casts it back to
        // 3000000000.
        c->cur_bytes_ = (int)new_size;
    }

    internal static unsafe uint 
dmx(gj* c)
    {
        return (uint)c->cur_bytes_;
    }

    internal static unsafe void 
dmy(gj* c, uint new_length)
    {
        c->cur_length_ = (int)new_length;
    }

    internal static unsafe uint 
dmy(gj* c)
    {
        return (uint)c->cur_length_;
    }

    internal static unsafe uint 
dmz(gj* c)
    {
        return (uint)c->cur_count_;
    }

    internal static unsafe void 
dna(gj* c, uint hwm)
    {
        c->high_water_mark_ = (int)hwm;
    }

    internal static unsafe uint 
    dna(gj* c)
    {
        return (uint)c->high_water_mark_;
    }

    internal static unsafe void 
    dnb(gj* c, uint lwm)
    {
        c->low_water_mark_ = (int)lwm;
    }

    internal static unsafe uint 
    dnb(gj* c)
    {
        return (uint)c->low_water_mark_;
    }

    internal static unsafe int 
    dnf(gj* c)
    {
        return c->state_;
    }

    internal static unsafe int 
dng(gj* c)
    {
        return c->state_ == 2 ? 1 : 0;
    }

    internal static unsafe void 
dni(gj* c, ACE_Notification_Strategy* s)
    {
        c->notification_strategy_ = s;
    }

    internal static unsafe ACE_Notification_Strategy* 
dni(gj* c)
    {
        return c->notification_strategy_;
    }

    internal static unsafe ACE_Null_Mutex* 
dnj(gj* c)
    {
        // Offset 40 matches where dlk finds the mutex in gg, but here it is reached as a null
        // mutex.
        return (ACE_Null_Mutex*)((byte*)c + 40);
    }

    internal static unsafe void 
    dnk(gj* c)
    {
    }

    internal static unsafe int 
    dnt(gj* c)
    {
        // Unsigned comparison, as in dlu.
        return (uint)c->cur_bytes_ >= (uint)c->high_water_mark_ ? 1 : 0;
    }

    internal static unsafe int 
dnu(gj* c)
    {
        return c->tail_ == null ? 1 : 0;
    }

    /// <summary>
    /// Like dlw but with no condition objects to signal; only the state changes, and it stays 2
    /// once it is 2.
    /// </summary>
    internal static unsafe int 
    dnv(gj* c, int pulse)
    {
        var dt = c->state_;
        if (dt != 2)
            c->state_ = pulse != 0 ? 3 : 2;
        return dt;
    }

    internal static unsafe int 
    dnw(gj* c)
    {
        var dt = c->state_;
        c->state_ = 1;
        return dt;
    }

    internal static unsafe int 
    dnz(gj* c)
    {
        // Returns 0 at once; gj has no condition to wait on.
        return 0;
    }

    internal static unsafe int 
    doa(gj* c)
    {
        return 0;
    }

    internal static unsafe gi* 
dob(gk* c, gi* orig)
    {
        var first = c->first_;
        if (first == orig)
            return c->second_;
        return c->second_ == orig ? first : null;
    }

    internal static unsafe char* 
    doc(gk* c)
    {
        return (char*)((byte*)c + 12);
    }

    /// <summary>
    /// Takes the lock again through dzf and stores its result as the new owner_id.
    /// </summary>
    internal static unsafe int 
    dof(gn* c)
    {
        c->owner_id = dzf(c->lock_);
        return c->owner_id;
    }

    internal static unsafe int 
    dog(gn* c)
    {
        // Releasing a guard that is not holding the lock returns -1 and leaves it unchanged.
        if (c->owner_id == -1)
            return -1;
        c->owner_id = -1;
        return dzg(c->lock_);
    }

    internal static unsafe OMS.Rid* 
    dfq(OMS.Rid* c, uint rid)
    {
        c->rid = rid;
        return c;
    }

    internal static unsafe OMS.Aid* 
    dfr(OMS.Aid* c, uint rid)
    {
        c->rid = rid;
        return c;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool oms_error_succeeded(Int64 err)
{
    // Success means bit 63 is clear, so any non-negative value counts as success.
    return (err & long.MinValue) == 0;
}

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
 internal static bool oms_error_failed(Int64 err)
{
    // Failure means bit 63 is set, the exact complement of oms_error_succeeded.
    return (err & long.MinValue) != 0;
}


    internal static unsafe uint 
doj(OMS.Aid* c)
    {
        return c->rid;
    }

    internal static unsafe OMS.Class* 
    dok(OMS.Element* c)
    {
        return c->ptr;
    }

    internal static unsafe OMS.Class* 
    dol(OMS.Object* c)
    {
        return c->cls;
    }

    internal static unsafe uint 
    dom(OMS.Object* c)
    {
        return c->size;
    }

    internal static unsafe uint 
don(OMS.AttributeType* c)
    {
        return c->size;
    }

    internal static unsafe OMS.Object* 
    doo(OMS.Iterator* c)
    {
        return c->object_;
    }

    internal static unsafe sbyte* 
    strchr(sbyte* _Str, int _Ch)
    {
        var retv = ekp(_Str, _Ch);
        return retv;
    }

    internal static unsafe void* 
    memchr(void* _Pv, int _C, uint _N)
    {
        var retv = ekq(_Pv, _C, _N);
        return retv;
    }

    /// <summary>
    /// Finds string2 (string2_len chars) inside string1 (string1_len chars): candidates are the
    /// positions ekp returns for string2's first char, each checked char by char, e.g. "bx" in
    /// "abcab" tries 1 (mismatch), then 4, where 4 + 2 &gt; 5 ends the search with null.
    /// </summary>
    internal static unsafe sbyte* 
    doq(sbyte* string1, uint string1_len, sbyte* string2, uint string2_len)
    {
        var s1 = ekp(string1, string2[0]);
        while (s1 != null)
        {
            // The bound is checked before each candidate, so no comparison reads past string1.
            if (s1 + string2_len > string1 + string1_len)
                break;

            uint match = 0;
            // Every position is counted instead of stopping at the first mismatch; only a full
            // count means a match.
            for (uint i = 0; i < string2_len; ++i)
                if (s1[i] == string2[i])
                    ++match;
          
            if (match == string2_len)
                return s1;

            // Moves one past the rejected candidate so that overlapping matches are still found.
            s1 = ekp(s1 + 1, string2[0]);
        }
        return null;
    }

    
    /// <summary>
    /// Linear scan of errcount entries: the first entry whose code equals word sets *str and
    /// returns 1, so later duplicates are never seen; with no match, *str is left as it was and 0
    /// is returned.
    /// </summary>
    internal static unsafe int 
aslog_find_error_string(uint word, aslog_description_s* errList, uint errcount, sbyte** str)
    {
        var retv = 0;
        for (uint i = 0U; i < errcount; ++i)
        {
            if (errList[i].code == word)
            {
                retv = 1;
                *str = errList[i].text;
                break;
            }
        }
        return retv;
    }

    
    internal static unsafe int 
aslog_get_codes(sbyte* str, code_list_s* list, int listcount)
    {
        var retv = 0;

        var str_end = str;
        while (*str_end != 0)
            ++str_end;

        // e is the string length, found by walking to the terminating zero.
        var e = (uint)(str_end - str);
        uint next_ = 0;
        while (next_ < e)
        {
            var first = ekp(str + next_, '@');
            if (first == null)
                break;

            var start = (uint)(first - str);
            var second = ekp(first + 1, '@');
            if (second == null)
                break;

            // A code with no slot left in list makes the call fail.
            if (retv >= listcount)
                return -1;

            var length = (uint)(second - str) - start;

            list[retv].offset = str + start;
            list[retv].length = (int)length;
            ++retv;

            // Scanning resumes one past the closing '@', so that '@' never opens the next code.
            next_ = start + length + 1;
        }
        return retv;
    }

    
    internal static unsafe void* 
    dov(CC_Timer* c)
    {
        return c->h_;
    }

    internal static unsafe void 
dov(CC_Timer* c, void* h_)
    {
        c->h_ = h_;
    }

    internal static unsafe Int64 oms_set_oms_error(OMS.error_t error, int fileid, int ge, int line, sbyte* __unnamed004)
    {
        // Packs the code into one 64-bit value: bit 63 is set when error is negative, bits 40-53
        // hold fileid & 0x3FFF, bits 32-38 ge & 0x7F and bits 16-31 line, with the low 16 bits
        // taken from error.
        return ((((Int64)(fileid & 0x3FFF) << 8 | (Int64)(ge & 0x7F)) << 16) | (Int64)((UInt32)line & 0xFFFF)) << 16
            | (Int64)((UInt32)error & 0xFFFF)
            | (((Int64)error < 0) ? long.MinValue : 0);
    }

    internal static unsafe OMS.AttributeType* 
dpc(OMS.Element* c)
    {
        return null;
    }

    internal static unsafe OMS.Object* 
    dpe(OMS.Transaction_context_interface* c)
    {
        return null;
    }

    internal static unsafe uint 
    dpf(OMS.Transaction_context_interface* c)
    {
        return c->regid;
    }

    internal static unsafe Int64 
    dpl(OMS.Write_callback_interface* c)
    {
        // Always returns the same fixed value, whatever c is.
        return -9149859788897910879L;
    }

    internal static unsafe void 
    dpq(OMS.Guarded_obj_ptr* c)
    {
        eae((OMS.es*)c);
    }

    internal static unsafe uint 
dpr(OMS.Object* c)
    {
        return c->hash;
    }

    internal static unsafe sbyte* 
    dps(OMS.Object* c)
    {
        // Returns the shared static dch regardless of c.
        return dch;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dpt(OMS.Object* c)
    {
        // True when bit 5 of flags_ is set: 0x20 gives true, 0x1F gives false.
        return (c->flags_ >> 5 & 1) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dpu(OMS.Object* c)
    {
        // Same bit 5 test as dpt.
        return (c->flags_ >> 5 & 1) != 0;
    }

    internal static unsafe void 
    dpy(OMS.Write_callback_interface* c)
    {
    }

    internal static unsafe SAP_CB* 
    dqc(SAP_CB* c, SAP* sap_, int ev_, CC_ErrorClass error_class_, uint error_code_)
    {
        c->sap_ = sap_;
        c->ev_ = ev_;
        c->error_class_ = error_class_;
        c->error_code_ = error_code_;
        return c;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dqd(AEndInterface* c, int e, ACE_Addr* l, ACE_Addr* m)
    {
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dqg(RefCounted* c)
    {
        return false;
    }

    internal static unsafe void 
    dqh(RefCounted* c)
    {
    }

    internal static unsafe void 
    dqk(SAP* c, AEndInterface* cb)
    {
        c->cb_ = cb;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dqm(SAP* c, ACE_Message_Block* e)
    {
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dqn(SAP* c, ACE_Message_Block* e, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool l)
    {
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dqo(SAP* c, ACE_Message_Block* e)
    {
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dqp(SAP* c, ACE_Message_Block* e)
    {
        return true;
    }

    internal static unsafe uint 
dqq(SAP* c)
    {
        return 0;
    }

    internal static unsafe uint 
dqr(SAP* c)
    {
        return 0;
    }

    internal static unsafe void 
    dqw(AddressInfo* c)
    {
    }

    internal static unsafe void 
drb(OMS.OMS_ServerAddressInfo* c)
    {
        // The object handed to dzz starts 152 bytes before c, so c must point 152 bytes into an
        // enclosing object.
        dzz((OMS.OMS_ServerAddressInfo*)((byte*)c - 152), true);
    }

    internal static unsafe void 
    drh(OMS_EventProcessor* c)
    {
        ++c->n_refs_;
    }

    internal static unsafe OMS_SAP.timeout_* 
    drl(OMS_SAP.timeout_* c)
    {
        // Both arms of each conditional give 0, so the three flags are cleared whatever the size
        // of bool.
        c->declare_comm_fail = sizeof(bool) == 1 ? (byte)0 : (byte)0;

        c->open_connection = sizeof(bool) == 1 ? (byte)0 : (byte)0;

        c->close_connection = sizeof(bool) == 1 ? (byte)0 : (byte)0;
        // The error field starts at 2 while both send and receive errors start at 0.
        c->error = 2;

        c->send_error = 0;
        c->recv_error = 0;
        return c;
    }

    internal static unsafe 
        EventProcessor* drn(OMS_SAP* c)
    {
        return c->sep_;
    }

    internal static unsafe 
        EventProcessor* dro(OMS_SAP* c)
    {
        return c->cep_;
    }

    internal static unsafe uint 
    drp(OMS_SAP* c)
    {
        return (uint)c->scp_;
    }

    internal static unsafe uint 
    drq(OMS_SAP* c)
    {
        return (uint)c->ccp_;
    }

    internal static unsafe vg* 
    drt(vg* c)
    {
        return c;
    }

    
    internal static unsafe void 
    dru(vg* c)
    {
    }

    internal static unsafe OMS.Object* 
    drw(OMS.Serializer* c)
    {
        // Reads an object pointer stored 148 bytes before c inside the enclosing object.
        return *(OMS.Object**)((byte*)c - 148);
    }

    internal static unsafe vz* 
drz(vz* c)
    {
        return c;
    }

    internal static unsafe void 
    dsa(vz* c)
    {
    }

    internal static unsafe void dsb(OMS.Iterator_foreach* c)
{
    // Passes 0 and false to edz for this iterator.
    edz(c, 0, false);
}

    internal static unsafe long as_object_model_init_business_components_generic(OMS.PublishClasses_interface* cls_factory_ptr)
    {
        // Returns 0 without using the factory.
        return 0;
    }




    /// <summary>
    /// Restores the value of the entry 
    /// </summary>
    internal static void RestoreS7Online(string name, object prev)
    {
        // A null prev writes nothing; a missing key at either level is skipped without error.
        if (prev != null)
        {
            RegistryKey reg5;

            RegistryKey regPath = Registry.LocalMachine.OpenSubKey("Software\\Siemens\\SINEC\\LogNames");
            if (regPath != null)
            {
                reg5 = regPath.OpenSubKey("S7ONLINE", true);
                if (reg5 != null)
                {
                    // The value goes back under the name it was read from, in the writable
                    // S7ONLINE subkey.
                    reg5.SetValue(name, prev);
                    reg5.Close();
                }
                regPath.Close();

            }
        }

    }

    /// <summary>
    /// Copies LogDevice and CP_TYPE from the S7IPTOOL subkey to the S7ONLINE subkey under the same
    /// LogNames key, only when both subkeys exist.
    /// </summary>
    internal static void SyncS7Online()
    {
        RegistryKey reg;

        RegistryKey regPath = Registry.LocalMachine.OpenSubKey("Software\\Siemens\\SINEC\\LogNames");
        if (regPath != null)
        {
            RegistryKey reg2 = regPath.OpenSubKey("S7IPTOOL");
            if (reg2 != null)
            {
                reg = regPath.OpenSubKey("S7ONLINE", true);
                if (reg != null)
                {
                    object logDevice = reg2.GetValue("LogDevice");
                    object cp_type = reg2.GetValue("CP_TYPE");
                    // Closed so that a later call reads the values again rather than those cached
                    // for the open key.
                    reg2.Close();
                    // If either value is missing, neither is written, so the target never holds
                    // one value without the other.
                    if ((logDevice != null) && (cp_type != null))
                    {
                        reg.SetValue("LogDevice", logDevice);
                        reg.SetValue("CP_TYPE", cp_type);
                    }
                    reg.Close();

                }

            }
            regPath.Close();
        }

    }

    
    internal static unsafe int dsg(ef* c)
    {
        // With locks_enabled false, each of these lock calls is skipped and 0 is returned as
        // success.
        if (locks_enabled)
            return eeh((ACE_Recursive_Thread_Mutex*)((byte*)c + 4));
        return 0;
    }

    internal static unsafe int 
dsh(ef* c)
    {
        if (locks_enabled)
            return eei((ACE_Recursive_Thread_Mutex*)((byte*)c + 4));
        return 0;
    }

    internal static unsafe int 
dsi(ef* c)
    {
        if (locks_enabled)
            return eej((ACE_Recursive_Thread_Mutex*)((byte*)c + 4));
        return 0;
    }

    internal static unsafe int 
dsj(ef* c)
    {
        // Unlike dsg, dsh and dsi, this call is made whether or not locks_enabled is set.
        return eeg((ACE_Recursive_Thread_Mutex*)((byte*)c + 4));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool 
dsk(OMS.dq* c, uint flag_mask)
    {
        // True when any bit of flag_mask is set in flags; a zero mask always gives false.
        return 0 != (c->flags & (int)flag_mask);
    }

    internal static unsafe void* 
dsl(ep* c)
    {
        return null;
    }

    internal static unsafe void dsp(ACE_Allocator* pA)
    {
        // Stores the allocator in the static cpw, replacing any earlier one.
        cpw = pA;
    }

    internal static unsafe wg* 
dsq(wg* c)
    {
        return c;
    }

    internal static unsafe void 
    dsr(wg* c)
    {
    }

    internal static unsafe wh* 
    dst(wh* c)
    {
        return c;
    }

    internal static unsafe void 
    dsu(wh* c)
    {
    }

    internal static unsafe wm* 
dsw(wm* c)
    {
        return c;
    }

    internal static unsafe void 
    dsx(wm* c)
    {
    }

    internal static unsafe OMS.Rid* 
    dte(OMS.Rid* c, OMS.Rid* rid)
    {
        c->rid = rid->rid;
        return c;
    }

    internal static unsafe uint 
    dtf(OMS.Rid* c)
    {
        return c->rid;
    }


    internal static OMS.error_t oms_get_oms_error(Int64 err)
    {
        // Only bits 32-39 are tested: when they are zero, the low 16 bits are read as a signed
        // code (0x0000_0001_0000_FFFF gives -1), otherwise the result is OMS_UNDEF
        // (0x0000_0102_000A_0005 has 0x02 there).
        return ((err & 0xFF00000000L) == 0) ? (OMS.error_t)(Int16)err : OMS.error_t.OMS_UNDEF;
    }

    internal static byte oms_get_error_src(Int64 err)
    {
        // Returns bits 32-39, the byte that oms_set_oms_error fills from ge & 0x7F.
        return (byte)(err >> 32);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool dtg(Int64 e, OMS.error_t t)
    {
        // False only when the source byte is zero and the code equals t; any other error value
        // gives true.
        return !(((byte)(e >> 32) == 0) && (oms_get_oms_error(e) == t));

    }


    internal static unsafe OMS.String* dfy(OMS.String* c)
    {
        // Runs dxd on the string and returns it, for chaining.
        dxd((OMS.ej*)c);
        return c;
    }

    internal static unsafe void dth(OMS.String* c)
    {
        dxe((OMS.ej*)c, true);
    }

    internal static unsafe OMS._Filter* dti(OMS._Filter* c)
    {
        // The Value member sits at byte offset 136 of the filter; dti sets it up with edx and dtj
        // tears it down with edy.
        edx((OMS.Value*)((byte*)c + 136));
        return c;
    }

    internal static unsafe void dtj(OMS._Filter* c)
    {
        edy((OMS.Value*)((byte*)c + 136));
    }

    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        var retv = ekr(_Str, _SubStr);
        return retv;
    }


    internal static unsafe int Init_Critical()
    {
        // The unnamed mutex handle is kept in the static hMutex even when the call reports an
        // error.
        hMutex = CreateMutexW(null, 0, null);
        // Any nonzero last error right after creation gives 0; only 0 from GetLastError gives 1.
        if (GetLastError() != 0)
        {
            return 0;
        }
        else
        {
            return 1;
        }

    }

    internal static void GetDeviceType(uint myip)
    {
        // Each case constant holds the address with its first octet in the lowest byte, so
        // 0x012EA8C0 reads C0, A8, 2E, 01 from the low byte up, which is 192.168.46.1.
        switch (myip)
        {
            case 0x012EA8C0:    // 192.168.46.1
                {
                    DeviceID = 0x0A04;
                    TargetType = 1;
                }
                break;

            case 0x042FA8C0:    // 192.168.47.4
                {
                    DeviceID = 0x0102;
                    TargetType = 2;
                }
                break;

            case 0x222EA8C0:    // 192.168.46.34
            case 0x232EA8C0:    // 192.168.46.35
            case 0x6A2EA8C0:    // 192.168.46.106
            case 0xD02EA8C0:    // 192.168.46.208
                {
                    DeviceID = 0x0201;
                    TargetType = 2;
                }
                break;

            case 0x482EA8C0:    // 192.168.46.72
            case 0x6D2EA8C0:    // 192.168.46.109
            case 0x6E2EA8C0:    // 192.168.46.110
                {
                    DeviceID = 0x0301;
                    TargetType = 1;
                }
                break;

            case 0x6C2EA8C0:    // 192.168.46.108
            case 0x6F2EA8C0:    // 192.168.46.111
            case 0xD82EA8C0:    // 192.168.46.216
                {
                    DeviceID = 0x0101;
                    TargetType = 2;
                }
                break;

            // An address not listed clears both DeviceID and TargetType to 0.
            default:
                DeviceID = 0x0000;
                TargetType = 0x0000;
                break;
        }

    }

    internal static unsafe void close_lili_connection(void* hs7dos)
    {
        // A null handle does nothing; otherwise the handle is closed with both extra arguments set
        // to 0.
        if (hs7dos != null)
            s7db_close(hs7dos, 0, 0);
    }

    internal unsafe static int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
    {
        // Passes straight to GetMessageW, which returns 0 for WM_QUIT, -1 on error and nonzero
        // otherwise.
        return GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
    }

    internal unsafe static int DispatchMessage(tagMSG* lpMsg)
    {
        // Passes straight to DispatchMessageW and returns its result.
        return DispatchMessageW(lpMsg);
    }

}
