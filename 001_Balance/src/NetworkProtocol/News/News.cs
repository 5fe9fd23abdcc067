/*
 * Carries a list of NewsEntry items as a Thrift struct with a single field, ID 1. Read rebuilds
 * the list from the count in the list header, calling each NewsEntry's Read in turn. Write mirrors
 * this with a Struct-typed header and each entry's Write. The list is emitted only when its
 * __isset flag is set and it is non-null. Equality and hashing of the list go through
 * TCollections.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift.Unity.Transport;
using UnityEngine;

namespace NetworkProtocol.News
{
  [Serializable]
  public class News : TAbstractBase, TBase
  {
    [SerializeField]
    private List<NewsEntry> _entries;

    [NonSerialized]
    public News.Isset __isset;

    [Serializable]
    public struct Isset
    {
      public bool entries;
    }

    public List<NewsEntry> Entries
    {
      get
      {
        return _entries;
      }
      // Stores the caller's List reference. An empty list still counts as set and is written with
      // a count of 0.
      set
      {
        __isset.entries = true;
        this._entries = value;
      }
    }

    public News Copy()
    {
      return TSerializer.Copy<News>(this);
    }

    public void Read(TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Any type other than List under ID 1 is skipped, and Entries keeps its prior value.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list is created before reading, so entries never get appended to a list
                // left over from an earlier Read.
                Entries = new List<NewsEntry>();
                TList _list0 = iprot.ReadListBegin();
                // Exactly the header's count of entries is read, and each NewsEntry.Read consumes
                // that entry's struct from the stream.
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  NewsEntry _elem2;
                  _elem2 = new NewsEntry();
                  _elem2.Read(iprot);
                  Entries.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("News");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Entries != null && __isset.entries) {
        field.Name = "entries";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count written here must equal the number of entries that follow. A null entry
          // would make the Write call below throw.
          oprot.WriteListBegin(new TList(Thrift.Protocol.TType.Struct, Entries.Count));
          foreach (NewsEntry _iter3 in Entries)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as News;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Entries, other.Entries);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With Entries unset the hash is 0. With it set, the result is the TCollections hash of
        // the list itself, since 0*397 XOR h is h.
        hashcode = (hashcode * 397) ^ ((__isset.entries) ? TCollections.GetHashCode(Entries) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("News(");
      bool __first = true;
      if (Entries != null && __isset.entries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entries: ");
        TCollections.ToStringAppend(Entries, __sb);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
