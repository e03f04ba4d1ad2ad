// Empty namespaces of outside libraries that the code imports and never uses.
