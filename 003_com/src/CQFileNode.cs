/*
 * Pairs a file string with a list of dependents, both set once at construction and returned as
 * given.
 */
using System;

public class CQFileNode : java.lang.Object {
	
	private String file;
	private java.util.ArrayList dependents;

	public virtual String getFile() {
		return file;
	}
	
	public virtual java.util.ArrayList getDependents() {
		return dependents;
	}

	public CQFileNode(String file, java.util.ArrayList dependents) {
		this.file = file;
		this.dependents = dependents;
	}

}
