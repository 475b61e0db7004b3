/*
 * Keeps one shared store of document package data: a main manifest, three string-keyed
 * dictionaries and a counter for generated object names. GetInstance creates the shared store on
 * first use. CreateInstance and ResetInstance put a new empty store in its place, so earlier
 * callers still holding the old store no longer share it.
 */
using Independentsoft.Office.Odf;
using System;
using System.Collections.Generic;

internal class DocumentStore
{
    private static DocumentStore instance;

    private Manifest mainManifest;
    private IDictionary<string, byte[]> content = new Dictionary<string, byte[]>();
    private IDictionary<string, byte[]> styles = new Dictionary<string, byte[]>();
    private IDictionary<string, string> mime = new Dictionary<string, string>();
    private static object syncRoot = new Object();
    private int objectCount = 1;

    private DocumentStore()
    { 
      
    }

    internal static DocumentStore GetInstance()
    {
        // Double-checked locking: once the store exists, the outer test skips the lock. The inner
        // test stops two threads that both passed the outer test from each building a store.
        if (instance == null)
        {                                                                                                                                   
            lock (syncRoot)
            {
                if (instance == null)
                {
                    instance = new DocumentStore();
                }
            }
        }

        return instance;
    }

    internal static DocumentStore CreateInstance()
    {
        instance = new DocumentStore();
        return instance;
    }

    internal static void ResetInstance()
    {
        instance = new DocumentStore();
    }

    internal string GetObjectName()
    {
        // The post-increment yields "Object 1", then "Object 2", and so on. Each new store starts
        // again at 1, so names repeat after CreateInstance or ResetInstance.
        string result = "Object " + objectCount++;
        return result;
    }

    internal Manifest MainManifest 
    { 
        get 
        {
            return mainManifest; 
        }            
        set 
        {
            mainManifest = value; 
        } 
    }
    
    internal IDictionary<string, byte[]> Content
    {
        get
        {
            return content;
        }
    }
    
    internal IDictionary<string, byte[]> Styles
    {
        get
        {
            return styles;
        }
    }
    
    internal IDictionary<string, string> Mime
    {
        get
        {
            return mime;
        }
    }
}
